/*
 * Exposes the remote photo-service API as one C# method per remote method. Each method checks its
 * required arguments, packs the rest into an anonymous object or a string dictionary, and passes
 * the dotted method name to MakeRequest. MakeRequest turns the arguments into a dictionary.
 * GetResponse then builds the endpoint from the protocol's base URL and the version, logs the
 * call, and sends it through the IWebClient; when a "Data" key is present it posts the arguments
 * instead of putting them in the URL. The IProtocol parses the returned XML: a reply carrying an
 * Error becomes a SmugmugException, and otherwise its Data is returned or discarded. The web
 * client, protocol and logger sit in fields that every request reads at call time, and no session
 * is stored, so callers pass a session id into each call that needs one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;

namespace Smugmug
{
    /// <summary>
    /// Each public method maps to exactly one remote method name and makes exactly one request.
    /// Besides its injected dependencies and the version string, an instance carries nothing from
    /// one call to the next.
    /// </summary>
    public class SmugmugClient
    {
        /// <summary>
        /// Sends every request. Because GetResponse reads this field each time, a client swapped in
        /// through WebClient is used from the next call on.
        /// </summary>
        private IWebClient client;
        /// <summary>
        /// Parses each XML reply and supplies BaseUrl, which ServiceUrl reads fresh on every
        /// request.
        /// </summary>
        private IProtocol protocol;
        /// <summary>
        /// Receives three entries for each request: the method name, the URL without its query, and
        /// the reply length.
        /// </summary>
        private ILogger logger;
        private string serviceUrl;
        /// <summary>
        /// Path segment that ServiceUrl places after the protocol's base URL. Only the constructors
        /// assign it, so it stays fixed for the life of the instance.
        /// </summary>
        private string version;

        /// <summary>
        /// Forwards to the full constructor with Config.ServiceVersion, so callers that do not name
        /// a version get the configured default.
        /// </summary>
        public SmugmugClient(IWebClient client, IProtocol protocol, ILogger logger) : this(Config.ServiceVersion,
            client, protocol, logger) { }

        /// <summary>
        /// Stores the dependencies without checking them. A null one surfaces only as an exception
        /// once a request reaches it, for example at the first logger.Info call in GetResponse.
        /// </summary>
        public SmugmugClient(string version, IWebClient client, IProtocol protocol, ILogger logger)
        {
            this.version = version;
            this.client = client;
            this.protocol = protocol;
            this.logger = logger;
        }

        /// <summary>
        /// Used by calls whose reply has nothing to return. The reply is still parsed so that a
        /// service error becomes an exception rather than passing silently.
        /// </summary>
        private void MakeRequest(string method, bool secure, object arguments)
        {
            // The anonymous argument object is converted to a string dictionary first, because
            // GetResponse needs keys both to test for "Data" and to build the URL or the post
            // body.
            var xml = GetResponse(method, secure, UrlHelper.ObjectToDictionary(arguments));
            // The non-generic parse only has to expose Error, since no data is read from this
            // reply.
            var response = protocol.GetResponse(xml);
            if (response.Error != null)
            {
                // The numeric error code is cast straight to FaultCode. An enum cast accepts any
                // int, so a code with no named member still produces an exception, carrying that
                // raw value.
                throw new SmugmugException((FaultCode)response.Error.ErrorCode);
            }
        }
        
        /// <summary>
        /// Overload for the common call shape. It converts the anonymous object and forwards to the
        /// dictionary overload, so both typed paths share one error check.
        /// </summary>
        private T MakeRequest<T>(string method, bool secure, object arguments) where T : new()
        {
            return MakeRequest<T>(method, secure, UrlHelper.ObjectToDictionary(arguments));
        }

        /// <summary>
        /// The settings methods call this directly with a dictionary they build themselves. That
        /// lets them add keys known only at run time, such as a property name taken from an
        /// expression or an id written over the converted object. T must have a public
        /// parameterless constructor.
        /// </summary>
        private T MakeRequest<T>(string method, bool secure, Dictionary<string, string> arguments) where T : new()
        {
            var xml = GetResponse(method, secure, arguments);
            var response = protocol.GetResponse<T>(xml);
            // Error is checked before Data is read, so a failed call never hands the caller an
            // object parsed from an error reply.
            if (response.Error != null)
            {
                throw new SmugmugException((FaultCode)response.Error.ErrorCode);
            }
            return response.Data;
        }

        /// <summary>
        /// The single point through which every request leaves the client. It builds the URL, logs,
        /// sends through the web client, and returns the raw XML text for the protocol to parse.
        /// </summary>
        private string GetResponse(string method, bool secure, Dictionary<string, string> arguments)
        {
            ClearLastResponse();

            // The method name is logged first, so it appears in the log even when building the URL
            // or sending throws.
            logger.Info(method);
            // Image data would not fit in a URL: such a request posts its arguments.
            var post = arguments.ContainsKey("Data");
            // A posted request passes null arguments here so they are not also placed in the URL.
            // A normal request hands BuildUrl the whole dictionary.
            var url = UrlHelper.BuildUrl(method, secure, ServiceUrl, post ? null : arguments);
            // GetLeftPart(UriPartial.Path) keeps the scheme, authority and path but drops the
            // query. Argument values carried in the query, such as session ids and passwords,
            // therefore do not reach the log.
            logger.Info(url.GetLeftPart(UriPartial.Path));
            // The two-argument MakeRequest sends the parameter body built from the full
            // dictionary, including the base64 image text; the one-argument form sends the URL
            // alone.
            var xml = post ? client.MakeRequest(url, UrlHelper.BuildParameters(arguments)) : client.MakeRequest(url);
            // Only the character count of the reply is logged, not its content. A null reply would
            // throw a NullReferenceException here, before the protocol sees it.
            logger.Info("{0} characters received", xml.Length);
            return xml;
        }

        private void ClearLastResponse()
        {
        }

        /// <summary>
        /// Built fresh on each read from the current protocol and version, joined with slashes and
        /// ending in one. For example, base URL "B" and version "V" give "B/V/". A BaseUrl that
        /// already ends in a slash gives a double slash.
        /// </summary>
        private string ServiceUrl
        {
            get { return string.Format(CultureInfo.CurrentCulture, "{0}/{1}/", protocol.BaseUrl, version); }
        }

        /// <summary>
        /// Replacing the client takes effect on the next request, because GetResponse reads the
        /// field each time it sends.
        /// </summary>
        public IWebClient WebClient
        {
            get { return client; }
            set { client = value; }
        }

        /// <summary>
        /// Setting a new protocol changes both where later requests go and how their replies are
        /// parsed, because ServiceUrl and both MakeRequest paths read the field on every call. A
        /// null value throws in the setter as soon as BaseUrl is read from it.
        /// </summary>
        public IProtocol Protocol
        {
            get { return protocol; }
            set
            {
                protocol = value;
                serviceUrl = protocol.BaseUrl;
            }
        }

        /// <summary>
        /// Later requests log through the new logger. Nothing checks the value, so a null logger
        /// makes the next request throw at its first log call.
        /// </summary>
        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        #region smugmug.albums.*
        /// <summary>
        /// Sends smugmug.albums.applyWatermark with the secure flag off and returns nothing. The
        /// album and watermark ids are plain ints and so always carry a value. The pretty and
        /// strict flags are nullable, so a caller can leave them unset.
        /// </summary>
        public void ApplyAlbumWatermark(
            string sessionId,
            int albumId,
            string callback,
            bool? pretty,
            bool? strict,
            int watermarkId
            )
        {
            // The session id is checked before the argument object is built or anything is sent.
            Require.NotNullOrEmpty(sessionId, "sessionId");

            // The member names of this anonymous object become the dictionary keys; GetResponse
            // relies on that when it looks for "Data". Renaming a member therefore changes the
            // parameter name sent to the service.
            MakeRequest("smugmug.albums.applyWatermark", false,
                    new
                    {
                        SessionID = sessionId,
                        AlbumID = albumId,
                        Callback = callback,
                        Pretty = pretty,
                        Strict = strict,
                        WatermarkID = watermarkId
                    });
        }

        /// <summary>
        /// Lists albums for the session. Every argument besides the session id is optional, and
        /// lastUpdated is an int? so it can be left out entirely.
        /// </summary>
        public AlbumCollection GetAlbums(
            string sessionId,
            string callback,
            string extras,
            bool? heavy,
            int? lastUpdated,
            string nickName,
            bool? pretty,
            string sitePassword,
            bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            // The nickName argument is sent under the member name Nickname, the same key the
            // category, family and user calls use. The reply is parsed straight into an
            // AlbumCollection.
            return MakeRequest<AlbumCollection>(
                        "smugmug.albums.get",
                        false,
                        new
                        {
                            SessionID = sessionId,
                            Callback = callback,
                            Extras = extras,
                            Heavy = heavy,
                            LastUpdated = lastUpdated,
                            Nickname = nickName,
                            Pretty = pretty,
                            SitePassword = sitePassword,
                            Strict = strict 
                        }
                    );
        }

        /// <summary>
        /// Requires both sessionId and albumKey, while albumId is a plain int and cannot be
        /// missing. The reply is parsed into a single Album.
        /// </summary>
        public Album GetAlbumInfo(
                string sessionId,
                int albumId,
                string albumKey,
                string callback,
                string password,
                bool? pretty,
                string sitePassword,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            // albumKey is required here. By contrast, GetImageInfo and GetImageExif pass imageKey
            // on without any check.
            Require.NotNullOrEmpty(albumKey, "albumKey");

            return MakeRequest<Album>(
                        "smugmug.albums.getInfo",
                        false,
                        new
                        {
                            SessionID = sessionId,
                            AlbumID = albumId,
                            AlbumKey = albumKey,
                            Callback = callback,
                            Password = password,
                            Pretty = pretty,
                            SitePassword = sitePassword,
                            Strict = strict
                        }
                    );
        }

        /// <summary>
        /// Flattens an Album into request arguments by copying each setting member by member. Each
        /// linked object (category, community, subcategory, template, theme, watermark) is reduced
        /// to its Id. The method returns the Album the service reports back, not the object passed
        /// in.
        /// </summary>
        public Album CreateAlbum(
            string sessionId,
            Album album,
            string callback,
            bool? pretty,
            bool? strict,
            bool? unique
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            // Order matters: album has to pass its null check before its Title is read on the next
            // check.
            Require.NotNull(album, "album");
            Require.NotNullOrEmpty(album.Title, "album.Title");

            // Each ternary maps a missing linked object to (int?)null and a present one to its Id.
            // With Category null, CategoryID carries null; with a Category whose Id is 12,
            // CategoryID carries 12. The cast gives both branches the same nullable type, which
            // the conditional expression needs.
            return
                MakeRequest<Album>(
                    "smugmug.albums.create",
                    false,
                    new
                    {
                        SessionID = sessionId,
                        Callback = callback,
                        Title = album.Title,
                        Backprinting = album.Backprinting,
                        CanRank = album.CanRank,
                        CategoryID = album.Category == null ? (int?)null : album.Category.Id,
                        Clean = album.Clean,
                        Comments = album.Comments,
                        CommunityID = album.Community == null ? (int?)null : album.Community.Id,
                        DefaultColor = album.DefaultColor,
                        Exif = album.Exif,
                        External = album.External,
                        FamilyEdit = album.FamilyEdit,
                        Filenames = album.Filenames,
                        FriendEdit = album.FriendEdit,
                        Geography = album.Geography,
                        Header = album.Header,
                        HideOwner = album.HideOwner,
                        Larges = album.Larges,
                        Originals = album.Originals,
                        Password = album.Password,
                        PasswordHint = album.PasswordHint,
                        Printable = album.Printable,
                        ProofDays = album.ProofDays,
                        Protected = album.Protected,
                        Public = album.Public,
                        Share = album.Share,
                        SmugSearchable = album.SmugSearchable,
                        SortDirection = album.SortDirection,
                        SortMethod = album.SortMethod,
                        SquareThumbs = album.SquareThumbs,
                        SubCategoryID = album.SubCategory == null ? (int?)null : album.SubCategory.Id,
                        TemplateID = album.Template == null ? (int?)null : album.Template.Id,
                        ThemeID = album.Theme == null ? (int?)null : album.Theme.Id,
                        UnsharpAmount = album.UnsharpAmount,
                        UnsharpRadius = album.UnsharpRadius,
                        UnsharpSigma = album.UnsharpSigma,
                        UnsharpThreshold = album.UnsharpThreshold,
                        WatermarkID = album.Watermark == null ? (int?)null : album.Watermark.Id,
                        Watermarking = album.Watermarking,
                        WorldSearchable = album.WorldSearchable,
                        X2Larges = album.X2Larges,
                        X3Larges = album.X3Larges,
                        XLarges = album.XLarges,
                        Pretty = pretty,
                        Strict = strict,
                        Unique = unique 
                    }
                );
        }

        /// <summary>
        /// Deletes one album by id. The reply is parsed only for its Error.
        /// </summary>
        public void DeleteAlbum(
            string sessionId,
            int albumId,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.albums.delete",
                        false,
                        new
                        {
                            SessionID = sessionId,
                            AlbumID = albumId,
                            Callback = callback,
                            Pretty = pretty,
                            Strict = strict
                        }
                       );
        }

        /// <summary>
        /// Month and year are plain ints, so both always have a value. This call takes no callback,
        /// pretty or strict argument, unlike most others in the group.
        /// </summary>
        public AlbumStats GetAlbumStats(
                string sessionId,
                int albumId,
                int month,
                int year,
                bool? heavy
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<AlbumStats>("smugmug.albums.getStats", false,
                        new
                        {
                            SessionID = sessionId,
                            AlbumID = albumId,
                            Month = month,
                            Year = year,
                            Heavy = heavy
                        }
                       );
        }

        /// <summary>
        /// Same argument shape as DeleteAlbum and ReSortAlbum; only the remote method name differs.
        /// </summary>
        public void RemoveAlbumWatermark(
            string sessionId,
            int albumId,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.albums.removeWatermark",
                        false,
                        new
                        {
                            SessionID = sessionId,
                            AlbumID = albumId,
                            Callback = callback,
                            Pretty = pretty,
                            Strict = strict
                        }
                       );
        }
        /// <summary>
        /// Sends smugmug.albums.reSort for one album. Only the identifying and formatting arguments
        /// go with it; no sort order is passed.
        /// </summary>
        public void ReSortAlbum(
            string sessionId,
            int albumId,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.albums.reSort",
                        false,
                        new
                        {
                            SessionID = sessionId,
                            AlbumID = albumId,
                            Callback = callback,
                            Pretty = pretty,
                            Strict = strict
                        }
                       );
        }

        /// <summary>
        /// Changes one album setting chosen by a lambda such as a =&gt; a.Title. The member name
        /// read from the lambda becomes the parameter key and value.ToString() its value. For
        /// example, ChangeAlbumSetting(sid, 5, a =&gt; a.Title, "Trip", ...) sends Title=Trip
        /// alongside AlbumID=5.
        /// </summary>
        public void ChangeAlbumSetting<T>(
                string sessionId,
                int albumId,
                Expression<Func<Album, T>> property,
                T value,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            // The cast throws InvalidCastException when the lambda body is not a member access,
            // for instance when T is wider than the member's type and the compiler inserts a
            // conversion. For a chained path such as a => a.Category.Id, only the last member
            // name, Id, is used as the key.
            var body = (MemberExpression)property.Body;
            var parameters = UrlHelper.ObjectToDictionary(
                new
                {
                    SessionID = sessionId,
                    AlbumID = albumId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                });
            // Assigning through the indexer overwrites any key of the same name from the object
            // above. ToString formats numbers and dates with the current culture, a bool becomes
            // "True" or "False", and a null reference value throws NullReferenceException.
            parameters[body.Member.Name] = value.ToString();
            // The parsed Album is discarded; the call only matters for its error check.
            MakeRequest<Album>("smugmug.albums.changeSettings", false, parameters);
        }

        /// <summary>
        /// Sends every setting of the album at once. The album is converted whole, then the id and
        /// the request options are written over whatever keys the conversion produced.
        /// </summary>
        public void ChangeAlbumSettings(
                string sessionId,
                Album album,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            var args = UrlHelper.ObjectToDictionary(album);
            // The id is formatted with InvariantCulture, so 1234 always becomes "1234" whatever
            // the thread culture is.
            args["AlbumID"] = album.Id.ToString(CultureInfo.InvariantCulture);
            args["SessionID"] = sessionId;
            args["Callback"] = callback;
            // A set flag becomes "True" or "False", and a null flag becomes the empty string, so
            // the Pretty and Strict keys are always present. Callback is stored as given, which
            // may be null.
            args["Pretty"] = pretty.HasValue ? pretty.Value.ToString() : "";
            args["Strict"] = strict.HasValue ? strict.Value.ToString() : "";
            // The parsed Album is discarded; only a service error matters to the caller.
            MakeRequest<Album>("smugmug.albums.changeSettings", false, args);
        }

        /// <summary>
        /// Turns a nullable enum into its int value, or null when unset. Convert.ToInt32 goes
        /// through the boxed enum's conversion, so a member whose value is 3 gives 3. An enum whose
        /// underlying type holds values outside the int range would throw OverflowException for
        /// those values.
        /// </summary>
        private int? EnumToInt<T>(T? val) where T : struct
        {
            if (!val.HasValue)
            {
                return null;
            }
            return Convert.ToInt32(val.Value);
        }

        #endregion

        #region smugmug.albumtemplates.*

        /// <summary>
        /// Lists the account's album templates. Only the session id is required.
        /// </summary>
        public AlbumTemplateCollection GetAlbumTemplates(
                string sessionId,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<AlbumTemplateCollection>("smugmug.albumtemplates.get", false,
                new
                {
                    SessionID = sessionId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Creates a template from an AlbumTemplate, which must be non-null and carry a name.
        /// CreateAlbum lists its members by hand; this method converts the whole template object
        /// instead, so what is sent follows the template's members as ObjectToDictionary reads
        /// them.
        /// </summary>
        public AlbumTemplate CreateAlbumTemplate(
                string sessionId,
                AlbumTemplate template,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            Require.NotNull(template, "template");
            Require.NotNullOrEmpty(template.AlbumTemplateName, "template.AlbumTemplateName");

            // The session and option keys are set after the conversion, so they win over any
            // template member with the same name.
            var args = UrlHelper.ObjectToDictionary(template);
            args["SessionID"] = sessionId;
            args["Callback"] = callback;
            args["Pretty"] = pretty.HasValue ? pretty.Value.ToString() : "";
            args["Strict"] = strict.HasValue ? strict.Value.ToString() : "";
            return MakeRequest<AlbumTemplate>("smugmug.albumtemplates.create", false, args);
        }

        /// <summary>
        /// Deletes one template by id. The reply is parsed only so that a service error is raised.
        /// </summary>
        public void DeleteAlbumTemplate(
                string sessionId,
                int albumTemplateId,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.albumtemplates.delete", false,
                new
                {
                    SessionID = sessionId,
                    Callback = callback,
                    AlbumTemplateID = albumTemplateId,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Sends a full template update. AlbumTemplateID is taken from template.Id, formatted with
        /// InvariantCulture, and written over any key of that name from the conversion.
        /// </summary>
        public void ChangeAlbumTemplateSettings(
                string sessionId,
                AlbumTemplate template,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            // Unlike CreateAlbumTemplate, this update does not require a template name.
            Require.NotNull(template, "template");

            var args = UrlHelper.ObjectToDictionary(template);
            args["AlbumTemplateID"] = template.Id.ToString(CultureInfo.InvariantCulture);
            args["SessionID"] = sessionId;
            args["Callback"] = callback;
            args["Pretty"] = pretty.HasValue ? pretty.Value.ToString() : "";
            args["Strict"] = strict.HasValue ? strict.Value.ToString() : "";
            MakeRequest<AlbumTemplate>("smugmug.albumtemplates.changeSettings", false, args);
        }

        /// <summary>
        /// Single-setting variant for templates, built the same way as ChangeAlbumSetting. The
        /// expression has to be a direct member access on AlbumTemplate, or the cast below throws.
        /// </summary>
        public void ChangeAlbumTemplateSetting<T>(
                string sessionId,
                int albumTemplateId,
                Expression<Func<AlbumTemplate, T>> property,
                T value,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            var body = (MemberExpression)property.Body;

            // The dictionary starts with only the session and template ids. The chosen setting is
            // added next and the options last, so a setting named Callback, Pretty or Strict would
            // be overwritten by the option keys.
            var args = UrlHelper.ObjectToDictionary(
                new
                {
                    SessionID = sessionId,
                    AlbumTemplateID = albumTemplateId
                });
            // Uses the same conversion as ChangeAlbumSetting: current-culture ToString, and a
            // NullReferenceException for a null reference value.
            args[body.Member.Name] = value.ToString();
            args["Callback"] = callback;
            args["Pretty"] = pretty.HasValue ? pretty.Value.ToString() : "";
            args["Strict"] = strict.HasValue ? strict.Value.ToString() : "";
            MakeRequest<AlbumTemplate>("smugmug.albumtemplates.changeSettings", false, args);
        }

        #endregion

        #region smugmug.categories.*

        /// <summary>
        /// Creates a category from a non-empty name and returns the Category the service reports.
        /// </summary>
        public Category CreateCategory(
                string sessionId,
                string name,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            Require.NotNullOrEmpty(name, "name");

            return
                MakeRequest<Category>(
                    "smugmug.categories.create",
                    false,
                    new
                    {
                        SessionID = sessionId,
                        Name = name,
                        Callback = callback,
                        Pretty = pretty,
                        Strict = strict
                    }
                );

        }

        /// <summary>
        /// Deletes one category by its id. Nothing is returned.
        /// </summary>
        public void DeleteCategory(
                string sessionId,
                int categoryId,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.categories.delete",
                false,
                new
                {
                    SessionID = sessionId,
                    CategoryID = categoryId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// nickname is optional and passed as given. GetSubCategories sends exactly the same
        /// arguments to a different remote method.
        /// </summary>
        public CategoryCollection GetCategories(
            string sessionId,
            string nickname,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return
                MakeRequest<CategoryCollection>(
                    "smugmug.categories.get",
                    false,
                    new
                    {
                        SessionID = sessionId,
                        Nickname = nickname,
                        Callback = callback,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// Renames a category, sending its id and the new name in one request. The new name must be
        /// non-empty.
        /// </summary>
        public void RenameCatgory(
                string sessionId,
                int categoryId,
                string name,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            Require.NotNullOrEmpty(name, "name");

            MakeRequest("smugmug.categories.rename", false,
                new
                {
                    SessionID = sessionId,
                    CategoryID = categoryId,
                    Name = name,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        #endregion

        #region smugmug.communities.*

        /// <summary>
        /// Lists communities for the session and returns them as a CommunityCollection.
        /// </summary>
        public CommunityCollection GetCommunities(
                string sessionId,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<CommunityCollection>("smugmug.communities.get", false,
                new
                {
                    SessionID = sessionId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        #endregion

        #region smugmug.family.*

        /// <summary>
        /// Adds the user named by nickname as family. Both the session id and the nickname are
        /// required.
        /// </summary>
        public void AddFamily(
                string sessionId,
                string nickname,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            Require.NotNullOrEmpty(nickname, "nickname");

            MakeRequest("smugmug.family.add", false,
                new
                {
                    SessionID = sessionId,
                    Nickname = nickname,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );

        }

        /// <summary>
        /// Returns the session owner's family list as a FamilyCollection.
        /// </summary>
        public FamilyCollection GetFamily(
                string sessionId,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<FamilyCollection>("smugmug.family.get", false,
                new
                {
                    SessionID = sessionId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Removes one family member, identified by nickname.
        /// </summary>
        public void RemoveFamily(
                string sessionId,
                string nickname,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            Require.NotNullOrEmpty(nickname, "nickname");

            MakeRequest("smugmug.family.remove", false,
                new
                {
                    SessionID = sessionId,
                    Nickname = nickname,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Clears the whole family list in one request, so no nickname is taken.
        /// </summary>
        public void RemoveAllFamily(
                string sessionId,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.family.removeAll", false,
                new
                {
                    SessionID = sessionId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        #endregion

        #region smugmug.friends.*

        /// <summary>
        /// The friends calls mirror the family calls: the same argument shapes and checks, with
        /// different remote method names.
        /// </summary>
        public void AddFriend(
                string sessionId,
                string nickname,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            Require.NotNullOrEmpty(nickname, "nickname");

            MakeRequest("smugmug.friends.add", false,
                new
                {
                    SessionID = sessionId,
                    Nickname = nickname,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Returns the friend list as a FriendCollection.
        /// </summary>
        public FriendCollection GetFriends(
                string sessionId,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<FriendCollection>("smugmug.friends.get", false,
                new
                {
                    SessionID = sessionId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Removes one friend, identified by nickname.
        /// </summary>
        public void RemoveFriend(
                string sessionId,
                string nickname,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            Require.NotNullOrEmpty(nickname, "nickname");

            MakeRequest("smugmug.friends.remove", false,
                new
                {
                    SessionID = sessionId,
                    Nickname = nickname,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Clears the whole friend list in one request.
        /// </summary>
        public void RemoveAllFriends(
                string sessionId,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.friends.removeAll", false,
                new
                {
                    SessionID = sessionId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        #endregion

        #region smugmug.images.*

        /// <summary>
        /// Same shape as ApplyAlbumWatermark, but keyed by ImageID instead of AlbumID.
        /// </summary>
        public void ApplyImageWatermark(
            string sessionId,
            int imageId,
            string callback,
            bool? pretty,
            bool? strict,
            int watermarkId
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            
            MakeRequest("smugmug.images.applyWatermark", false,
                new
                {
                    SessionID = sessionId,
                    ImageID = imageId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict,
                    WatermarkID = watermarkId
                }
            );
        }

        /// <summary>
        /// Moves an image to the given position. Position is a plain int and is sent without any
        /// local range check.
        /// </summary>
        public void ChangeImagePosition(
            string sessionId,
            int imageId,
            int position,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.images.changePosition", false,
                    new
                    {
                        SessionID = sessionId,
                        ImageID = imageId,
                        Position = position,
                        Callback = callback,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// Album, caption, keywords and hidden are each optional, so a caller can change just one
        /// of them. This call has no callback argument.
        /// </summary>
        public void ChangeImageSetting(
            string sessionId,
            int imageId,
            int? albumId,
            string caption,
            string keywords,
            bool? hidden,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.images.changeSettings", false,
                    new
                    {
                        SessionID = sessionId,
                        ImageID = imageId,
                        AlbumID = albumId,
                        Caption = caption,
                        Keywords = keywords,
                        Hidden = hidden,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// The crop rectangle is given as width and height plus an x, y offset. None of these is
        /// checked before sending.
        /// </summary>
        public void CropImage(
            string sessionId,
            int imageId,
            int width,
            int height,
            int x,
            int y,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.images.crop", false,
                    new
                    {
                        SessionID = sessionId,
                        ImageID = imageId,
                        Width = width,
                        Height = height,
                        X = x,
                        Y = y,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// Deletes one image by id. Only pretty and strict accompany it.
        /// </summary>
        public void DeleteImage(
            string sessionId,
            int imageId,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.images.delete", false,
                    new
                    {
                        SessionID = sessionId,
                        ImageID = imageId,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// Fetches EXIF data parsed into an Image. imageKey is sent as given and may be null.
        /// </summary>
        public Image GetImageExif(
                string sessionId,
                int imageId,
                string imageKey,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<Image>("smugmug.images.getEXIF", false,
                new
                {
                    SessionID = sessionId,
                    ImageID = imageId,
                    ImageKey = imageKey,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Same arguments as GetImageExif; only the remote method and the returned details differ.
        /// </summary>
        public Image GetImageInfo(
                string sessionId,
                int imageId,
                string imageKey,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<Image>("smugmug.images.getInfo", false,
                new
                {
                    SessionID = sessionId,
                    ImageID = imageId,
                    ImageKey = imageKey,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// month is an int? and may be left out. This call takes no year argument.
        /// </summary>
        public ImageStats GetImageStats(
            string sessionId,
            int imageId,
            int? month,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<ImageStats>("smugmug.images.getStats", false,
                new
                {
                    SessionID = sessionId,
                    ImageID = imageId,
                    Month = month,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Returns the image's pricing as a ProductCollection.
        /// </summary>
        public ProductCollection GetImagePricing(
            string sessionId,
            int imageId,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<ProductCollection>("smugmug.images.getPricing", false,
                    new
                    {
                        SessionID = sessionId,
                        ImageID = imageId,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// degrees is a plain int and is not validated here; flip is optional.
        /// </summary>
        public void RotateImage(
            string sessionId,
            int imageId,
            int degrees,
            bool? flip,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.images.rotate", false,
                    new
                    {
                        SessionID = sessionId,
                        ImageID = imageId,
                        Degrees = degrees,
                        Flip = flip,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// Uploads raw bytes. data is base64-encoded into the Data key, which makes GetResponse
        /// post the arguments rather than place them in the URL. ByteCount is the length of the raw
        /// bytes, not of the encoded text: 3 bytes give ByteCount 3 and 4 base64 characters. md5Sum
        /// is passed through as given; nothing here computes it from data.
        /// </summary>
        public Image UploadImage(
            string sessionId,
            int albumId,
            string fileName,
            byte[] data,
            string md5Sum,
            string caption,
            string keywords,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            // data must be checked here because both Convert.ToBase64String and data.Length use it
            // when the argument object is built.
            Require.NotNull(data, "data");

            return MakeRequest<Image>("smugmug.images.upload", false,
                    new
                    {
                        SessionID = sessionId,
                        AlbumID = albumId,
                        FileName = fileName,
                        Caption = caption,
                        Keywords = keywords,
                        Data = Convert.ToBase64String(data),
                        ByteCount = data.Length,
                        MD5Sum = md5Sum,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// The service fetches the image from url itself. No Data key is present, so the request is
        /// sent through the URL like the others. byteCount and md5Sum are optional.
        /// </summary>
        public Image UploadImageFromUrl(
            string sessionId,
            int albumId,
            string url,
            string caption,
            string keywords,
            int? byteCount,
            string md5Sum,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<Image>("smugmug.images.uploadFromURL", false,
                    new
                    {
                        SessionID = sessionId,
                        AlbumID = albumId,
                        URL = url,
                        Caption = caption,
                        Keywords = keywords,
                        ByteCount = byteCount,
                        MD5Sum = md5Sum,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// Same argument shape as CropImage, sent to smugmug.images.zoomThumbnail.
        /// </summary>
        public void ZoomImageThumbnail(
            string sessionId,
            int imageId,
            int width,
            int height,
            int x,
            int y,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.images.zoomThumbnail", false,
                    new
                    {
                        SessionID = sessionId,
                        ImageID = imageId,
                        Width = width,
                        Height = height,
                        X = x,
                        Y = y,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// No argument is checked here, unlike most methods. The reply is parsed as an Album, and
        /// only its Images collection is returned to the caller. heavy is a plain bool and so
        /// always has a value.
        /// </summary>
        public ImageCollection GetImages(
                string sessionId,
                int albumId,
                bool heavy,
                string password,
                string sitePassword,
                string albumKey
            )
        {
            var album = MakeRequest<Album>("smugmug.images.get", false, 
                                            new
                                            {
                                                SessionID = sessionId,
                                                AlbumID = albumId,
                                                Heavy = heavy,
                                                Password = password,
                                                SitePassword = sitePassword,
                                                AlbumKey = albumKey
                                            }
                                           );
            return album.Images;
        }

        /// <summary>
        /// The non-nullable templateId is lifted to TemplateType? when passed to EnumToInt, so it
        /// always has a value and TemplateID always carries its int. No argument is checked before
        /// sending.
        /// </summary>
        public Image GetImageUrls(
            string sessionId,
            int imageId,
            TemplateType templateId,
            string password,
            string sitePassword,
            string imageKey
        )
        {
            return MakeRequest<Image>("smugmug.images.getURLs", false,
                    new
                    {
                        SessionID = sessionId,
                        ImageID = imageId,
                        TemplateID = EnumToInt<TemplateType>(templateId),
                        Password = password,
                        SitePassword = sitePassword,
                        ImageKey = imageKey,
                    }
                );
        }

        /// <summary>
        /// Removes the watermark from one image. The reply is parsed only for its Error.
        /// </summary>
        public void RemoveImageWatermark(
            string sessionId,
            int imageId,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.images.removeWatermark", false,
                    new
                    {
                        SessionID = sessionId,
                        ImageID = imageId,
                        Callback = callback,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        #endregion
        
        #region smugmug.login.*

        /// <summary>
        /// Starts an anonymous login from the API key alone. No session id is taken, no argument is
        /// checked, and the secure flag is off.
        /// </summary>
        public Login LoginAnonymously(string apiKey, string callback, bool? pretty, bool? strict)
        {
            return MakeRequest<Login>("smugmug.login.anonymously", false,
                new
                {
                    ApiKey = apiKey,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// One of two calls sent with the secure flag on, the other being LoginWithPassword. The
        /// user id, hash and key are passed through without local checks.
        /// </summary>
        public Login LoginWithHash(int userId, string passwordHash, string apiKey,
            string callback, bool? pretty, bool? strict)
        {
            return MakeRequest<Login>("smugmug.login.withHash", true,
                new
                {
                    UserID = userId,
                    PasswordHash = passwordHash,
                    ApiKey = apiKey,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Sent with the secure flag on, like LoginWithHash. No argument is checked before sending.
        /// </summary>
        public Login LoginWithPassword(string apiKey, string emailAddress, string password,
            string callback, bool? pretty, bool? strict)
        {
            return MakeRequest<Login>("smugmug.login.withPassword", true,
                new
                {
                    ApiKey = apiKey,
                    EmailAddress = emailAddress,
                    Password = password,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Ends the session named by sessionId. The remote name smugmug.logout has no group
        /// segment, unlike the other method names.
        /// </summary>
        public void Logout(string sessionId, string callback, bool? pretty, bool? strict)
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.logout", false,
                new
                {
                    SessionID = sessionId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        #endregion

        #region smugmug.products.*

        /// <summary>
        /// Lists products for the session as a ProductCollection.
        /// </summary>
        public ProductCollection GetProducts(string sessionId, string callback, bool? pretty, bool? strict)
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<ProductCollection>("smugmug.products.get", false,
                new
                {
                    SessionID = sessionId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        #endregion

        #region smugmug.propricing.*

        /// <summary>
        /// Returns an album's pro pricing. productId and productType are optional and passed as
        /// given.
        /// </summary>
        public ProductCollection GetAlbumProPricing(
            string sessionId,
            int albumId,
            int? productId,
            string productType,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<ProductCollection>("smugmug.propricing.getAlbum", false,
                new
                {
                    SessionID = sessionId,
                    AlbumID = albumId,
                    ProductID = productId,
                    ProductType = productType,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Same as GetAlbumProPricing, but keyed by ImageID.
        /// </summary>
        public ProductCollection GetImageProPricing(
            string sessionId,
            int imageId,
            int? productId,
            string productType,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<ProductCollection>("smugmug.propricing.getImage", false,
                new
                {
                    SessionID = sessionId,
                    ImageID = imageId,
                    ProductID = productId,
                    ProductType = productType,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Portfolio pricing takes no album or image id, only the optional product arguments.
        /// </summary>
        public ProductCollection GetPortfollioProPricing(
            string sessionId,
            int? productId,
            string productType,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<ProductCollection>("smugmug.propricing.getPortfolio", false,
                new
                {
                    SessionID = sessionId,
                    ProductID = productId,
                    ProductType = productType,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Sets a price for one album. price is a float; productId and productType are optional.
        /// </summary>
        public void SetAlbumProPricing(
            string sessionId,
            int albumId,
            float price,
            int? productId,
            string productType,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.propricing.setAlbum", false,
                new
                {
                    SessionID = sessionId,
                    AlbumID = albumId,
                    Price = price,
                    ProductID = productId,
                    ProductType = productType,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Same as the album setter above, but keyed by ImageID and sent to setImage.
        /// </summary>
        public void SetImageProPricing(
            string sessionId,
            int imageId,
            float price,
            int? productId,
            string productType,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.propricing.setImage", false,
                new
                {
                    SessionID = sessionId,
                    ImageID = imageId,
                    Price = price,
                    ProductID = productId,
                    ProductType = productType,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Shares the name SetAlbumProPricing but takes no album id and sends
        /// smugmug.propricing.setPortfolio. The two overloads are told apart only by their
        /// parameter lists.
        /// </summary>
        public void SetAlbumProPricing(
            string sessionId,
            float price,
            int? productId,
            string productType,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.propricing.setPortfolio", false,
                new
                {
                    SessionID = sessionId,
                    Price = price,
                    ProductID = productId,
                    ProductType = productType,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        #endregion

        #region smugmug.shareGroups.*

        /// <summary>
        /// Adds an album to a share group. Both ids are plain ints, and the remote names in this
        /// group are spelled with a lowercase sharegroups.
        /// </summary>
        public void AddShareGroupAlbum(
                string sessionId,
                int shareGroupId,
                int albumId,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.sharegroups.addAlbum", false,
                new
                {
                    SessionID = sessionId,
                    ShareGroupID = shareGroupId,
                    AlbumID = albumId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Same arguments as AddShareGroupAlbum, sent to removeAlbum instead.
        /// </summary>
        public void RemoveShareGroupAlbum(
                string sessionId,
                int shareGroupId,
                int albumId,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.sharegroups.removeAlbum", false,
                new
                {
                    SessionID = sessionId,
                    ShareGroupID = shareGroupId,
                    AlbumID = albumId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Creates a share group from a non-empty name; description is optional. Returns the
        /// ShareGroup the service reports.
        /// </summary>
        public ShareGroup CreateShareGroup(
                string sessionId,
                string name,
                string description,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            Require.NotNullOrEmpty(name, "name");

            return
                MakeRequest<ShareGroup>(
                    "smugmug.sharegroups.create",
                    false,
                    new
                    {
                        SessionID = sessionId,
                        Name = name,
                        Description = description,
                        Callback = callback,
                        Pretty = pretty,
                        Strict = strict
                    }
                );

        }

        /// <summary>
        /// Deletes one share group by id.
        /// </summary>
        public void DeleteShareGroup(
                string sessionId,
                int shareGroupId,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.sharegroups.delete",
                false,
                new
                {
                    SessionID = sessionId,
                    ShareGroupID = shareGroupId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Looks the group up by its tag string rather than its id. The tag is sent without a
        /// check.
        /// </summary>
        public AlbumCollection GetShareGroupAlbums(
            string sessionId,
            string shareGroupTag,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return
                MakeRequest<AlbumCollection>(
                    "smugmug.sharegroups.getAlbums",
                    false,
                    new
                    {
                        SessionID = sessionId,
                        ShareGroupTag = shareGroupTag,
                        Callback = callback,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// Returns one share group, identified by id.
        /// </summary>
        public ShareGroup GetShareGroupInfo(
            string sessionId,
            int shareGroupId,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return
                MakeRequest<ShareGroup>(
                    "smugmug.sharegroups.getInfo",
                    false,
                    new
                    {
                        SessionID = sessionId,
                        ShareGroupID = shareGroupId,
                        Callback = callback,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// Lists the session's share groups; heavy is optional.
        /// </summary>
        public ShareGroupCollection GetShareGroups(
            string sessionId,
            bool? heavy,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return
                MakeRequest<ShareGroupCollection>(
                    "smugmug.sharegroups.get",
                    false,
                    new
                    {
                        SessionID = sessionId,
                        Heavy = heavy,
                        Callback = callback,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        #endregion

        /// <summary>
        /// Takes neither a session id nor an API key, only the formatting arguments, and returns a
        /// TemplateCollection.
        /// </summary>
        public TemplateCollection GetStyles(
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            return MakeRequest<TemplateCollection>("smugmug.styles.get", false,
                new
                {
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        #region smugmug.subcategories.*

        /// <summary>
        /// Creates a subcategory under categoryId from a non-empty name. The result is parsed as a
        /// Category.
        /// </summary>
        public Category CreateSubCategory(
                string sessionId,
                int categoryId,
                string name,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            Require.NotNullOrEmpty(name, "name");

            return
                MakeRequest<Category>(
                    "smugmug.subcategories.create",
                    false,
                    new
                    {
                        SessionID = sessionId,
                        CategoryID = categoryId,
                        Name = name,
                        Callback = callback,
                        Pretty = pretty,
                        Strict = strict
                    }
                );

        }

        /// <summary>
        /// Sends the given id under the key CategoryID to smugmug.subcategories.delete.
        /// </summary>
        public void DeleteSubCategory(
                string sessionId,
                int categoryId,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            MakeRequest("smugmug.subcategories.delete",
                false,
                new
                {
                    SessionID = sessionId,
                    CategoryID = categoryId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        /// <summary>
        /// Same arguments as GetCategories, sent to the subcategory method. Returns a
        /// CategoryCollection.
        /// </summary>
        public CategoryCollection GetSubCategories(
            string sessionId,
            string nickname,
            string callback,
            bool? pretty,
            bool? strict
        )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return
                MakeRequest<CategoryCollection>(
                    "smugmug.subcategories.get",
                    false,
                    new
                    {
                        SessionID = sessionId,
                        Nickname = nickname,
                        Callback = callback,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// Same shape and checks as RenameCatgory, sent to smugmug.subcategories.rename.
        /// </summary>
        public void RenameSubCatgory(
                string sessionId,
                int categoryId,
                string name,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            Require.NotNullOrEmpty(name, "name");

            MakeRequest("smugmug.subcategories.rename", false,
                new
                {
                    SessionID = sessionId,
                    CategoryID = categoryId,
                    Name = name,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        #endregion

        #region smugmug.themes.*

        /// <summary>
        /// Lists themes for the session as a ThemeCollection.
        /// </summary>
        public ThemeCollection GetThemes(
                string sessionId,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return MakeRequest<ThemeCollection>("smugmug.themes.get", false,
                new
                {
                    SessionID = sessionId,
                    Callback = callback,
                    Pretty = pretty,
                    Strict = strict
                }
            );
        }

        #endregion

        #region smugmug.users.*

        /// <summary>
        /// Returns a User parsed from getDisplayName. Both the session id and the nickname are
        /// required.
        /// </summary>
        public User GetUserDisplayName(
                string sessionId,
                string nickname,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");
            Require.NotNullOrEmpty(nickname, "nickname");

            return
                MakeRequest<User>(
                    "smugmug.users.getDisplayName", 
                    false,
                    new
                    {
                        SessionID = sessionId,
                        Nickname = nickname,
                        Callback = callback,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// nickname is optional here, unlike GetUserDisplayName. lastUpdated is an int? and heavy
        /// is optional.
        /// </summary>
        public UserTree GetUserTree(
                string sessionId,
                string nickname,
                bool? heavy,
                int? lastUpdated,
                string sitePassword,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return
                MakeRequest<UserTree>(
                    "smugmug.users.getTree",
                    false,
                    new
                    {
                        SessionID = sessionId,
                        Nickname = nickname,
                        Heavy = heavy,
                        LastUpdated = lastUpdated,
                        SitePassword = sitePassword,
                        Callback = callback,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        /// <summary>
        /// Month and year are plain ints and always sent. The reply is parsed as an
        /// AlbumStatsCollection.
        /// </summary>
        public AlbumStatsCollection GetUserTransferStats(
                string sessionId,
                int month,
                int year,
                string callback,
                bool? pretty,
                bool? strict
            )
        {
            Require.NotNullOrEmpty(sessionId, "sessionId");

            return
                MakeRequest<AlbumStatsCollection>(
                    "smugmug.users.getTransferStats",
                    false,
                    new
                    {
                        SessionID = sessionId,
                        Month = month,
                        Year = year,
                        Callback = callback,
                        Pretty = pretty,
                        Strict = strict
                    }
                );
        }

        #endregion
    }
}
