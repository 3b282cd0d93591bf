/*
 * Wraps a SmugmugClient and a login obtained through an ILoginMethod, so callers can run API
 * operations without handling a session id. The constructor checks both arguments and logs in at
 * once. Every public operation calls EnsureLoggedIn before reading login, which logs in again only
 * when the cached Login is null, for example after Logout or Dispose. Each operation then forwards
 * login.Session.Id to the matching client method, in most cases together with the Callback, Pretty
 * and Strict values read from Config. Dispose only calls Logout, so using the object after
 * disposal silently opens a new session.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.Linq.Expressions;

namespace Smugmug
{
    /// <summary>
    /// Represents an Authenticated Session with Smugmug.
    /// </summary>
    public class SmugmugSession : IDisposable
    {
        /// <summary>
        /// Cached result of the last login; null means no session is held. Every operation
        /// dereferences login.Session.Id, so it is only read after EnsureLoggedIn has run.
        /// </summary>
        private Login login;
        private ILoginMethod loginMethod;
        private SmugmugClient client;

        /// <summary>
        /// Create a SmugmugSession with the provided SmugmugClient and ILoginMethod.
        /// </summary>
        /// <param name="client">A SmugmugClient to be used as the client for the session.</param>
        /// <param name="loginMethod">An ILoginMethod to be used to establish the session.</param>
        public SmugmugSession(SmugmugClient client, ILoginMethod loginMethod)
        {

            // Both arguments are checked before any field is set or any login is tried, so a
            // missing argument fails without contacting the service.
            Require.NotNull(client, "client");
            Require.NotNull(loginMethod, "loginMethod");

            this.client = client;
            this.loginMethod = loginMethod;
            // A constructed instance already holds a Login; an exception thrown by the login
            // method propagates out of the constructor.
            EnsureLoggedIn();
        }

        private void EnsureLoggedIn()
        {
            // The null check makes repeated calls cheap: only the first operation after Logout
            // reaches the login method again.
            if (login == null)
            {
                Login();
            }
        }

        /// <summary>
        /// Causes the session to cleanup by calling Logout.
        /// </summary>
        public void Dispose()
        {
            Logout();
        }

        /// <summary>
        /// Relinquishes the session and releases any server resources.
        /// </summary>
        public void Logout()
        {
            if (login != null)
            {
                // The server-side logout is sent only when a session is held, so calling Logout or
                // Dispose twice sends it once.
                client.Logout(login.Session.Id, Callback, Pretty, Strict);
            }
            // Clearing the cache here makes the next operation's EnsureLoggedIn establish a fresh
            // session. This line is not reached if client.Logout throws.
            login = null;
        }

        /// <summary>
        /// Reestablishes a session to Smugmug using the object's SmugmugClient and ILoginMethod.
        /// </summary>
        public void Login()
        {
            // Replaces any cached login unconditionally, without first sending a logout for the
            // previous session.
            login = loginMethod.Login(client);
        }

        #region Common Settings

        private bool? Pretty
        {
            get
            {
                // Read from Config on every access, so a changed setting affects later calls. When
                // the key is absent, the null default is passed through to the client unchanged.
                return Config.GetBoolean("Smugmug.Pretty", null);
            }
        }

        private bool? Strict
        {
            get
            {
                return Config.GetBoolean("Smugmug.Strict", null);
            }
        }

        private string Callback
        {
            get
            {
                return Config.GetString("Smugmug.Callback", null);
            }
        }

        #endregion

        #region Album Methods

        /// <summary>
        /// Apply a watermark to an album.
        /// </summary>
        /// <param name="albumId"></param>
        /// <param name="watermarkId"></param>
        public void ApplyAlbumWatermark(int albumId, int watermarkId)
        {
            EnsureLoggedIn();
            client.ApplyAlbumWatermark(login.Session.Id, albumId, Callback, Pretty, Strict, watermarkId);
        }

        /// <summary>
        /// Get a list of albums belonging to the current session.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Album> GetAlbums()
        {
            EnsureLoggedIn();
            // Same call as the nickname overload, but with null in the nickname position, so the
            // albums returned are those of the session's own user.
            return client.GetAlbums(login.Session.Id, Callback, null, true, null, null, Pretty, null, Strict);
        }

        /// <summary>
        /// Get a list of albums belonging to the user specified by the nickName parameter.
        /// </summary>
        /// <param name="nickName">The nickname of the user owning the albums.</param>
        /// <returns>A list of albums.</returns>
        public IEnumerable<Album> GetAlbums(string nickName)
        {
            EnsureLoggedIn();
            // The check runs after EnsureLoggedIn, so a null nickname still causes a login before
            // the exception is thrown.
            Require.NotNull(nickName, "nickName");
            return client.GetAlbums(login.Session.Id, Callback, null, true, null, nickName, Pretty, null, Strict);
        }

        public Album GetAlbum(int albumId, string albumKey)
        {
            EnsureLoggedIn();
            // The albumKey is forwarded as given, with no null or empty check, unlike the key
            // checks in GetImages and GetImageUrls.
            return client.GetAlbumInfo(login.Session.Id, albumId, albumKey, Callback, null, Pretty, null, Strict);
        }

        public Album CreateAlbum(Album album)
        {
            EnsureLoggedIn();
            return client.CreateAlbum(login.Session.Id, album, Callback, Pretty, Strict, null);
        }

        public void DeleteAlbum(int albumId)
        {
            EnsureLoggedIn();
            // Null is passed in all three trailing positions instead of Callback, Pretty and
            // Strict, so the configured settings are not applied to this call.
            client.DeleteAlbum(login.Session.Id, albumId, null, null, null);
        }

        public AlbumStats GetAlbumStats(int albumId, int month, int year)
        {
            EnsureLoggedIn();
            // Month and year are forwarded without range checks, and the final argument is fixed
            // to true.
            return client.GetAlbumStats(login.Session.Id, albumId, month, year, true);
        }

        public void RemoveAlbumWatermark(int albumId)
        {
            EnsureLoggedIn();
            client.RemoveAlbumWatermark(login.Session.Id, albumId, Callback, Pretty, Strict);
        }

        public void ReSortAlbum(int albumId)
        {
            EnsureLoggedIn();
            client.ReSortAlbum(login.Session.Id, albumId, Callback, Pretty, Strict);
        }

        /// <summary>
        /// The expression picks an Album property, for example a =&gt; a.Title, and the compiler
        /// forces value to have that property's type T. Which setting is changed is left to the
        /// client.
        /// </summary>
        public void UpdateAlbumProperty<T>(int albumId, Expression<Func<Album, T>> property, T value)
        {
            EnsureLoggedIn();
            client.ChangeAlbumSetting(login.Session.Id, albumId, property, value, Callback, Pretty, Strict);
        }

        public void UpdateAlbum(Album album)
        {
            EnsureLoggedIn();
            client.ChangeAlbumSettings(login.Session.Id, album, Callback, Pretty, Strict);
        }

        public IEnumerable<AlbumTemplate> GetAlbumTemplates()
        {
            EnsureLoggedIn();
            return client.GetAlbumTemplates(login.Session.Id, Callback, Pretty, Strict);
        }

        public AlbumTemplate CreateAlbumTemplate(AlbumTemplate template)
        {
            EnsureLoggedIn();
            return client.CreateAlbumTemplate(login.Session.Id, template, Callback, Pretty, Strict);
        }

        public void DeleteAlbumTemplate(int albumTemplateId)
        {
            EnsureLoggedIn();
            client.DeleteAlbumTemplate(login.Session.Id, albumTemplateId, Callback, Pretty, Strict);
        }

        /// <summary>
        /// Same pattern as UpdateAlbumProperty, but the expression selects a property of
        /// AlbumTemplate.
        /// </summary>
        public void UpdateAlbumTemplateProperty<T>(int albumTemplateId, Expression<Func<AlbumTemplate, T>> property, T value)
        {
            EnsureLoggedIn();
            client.ChangeAlbumTemplateSetting(login.Session.Id, albumTemplateId, property, value, Callback, Pretty, Strict);
        }

        public void UpdateAlbumTemplate(AlbumTemplate template)
        {
            EnsureLoggedIn();
            client.ChangeAlbumTemplateSettings(login.Session.Id, template, Callback, Pretty, Strict);
        }


        #endregion

        #region Category Methods

        public Category CreateCategory(string name)
        {
            EnsureLoggedIn();
            return client.CreateCategory(login.Session.Id, name, Callback, Pretty, Strict);
        }


        public void DeleteCategory(int categoryId)
        {
            EnsureLoggedIn();
            client.DeleteCategory(login.Session.Id, categoryId, Callback, Pretty, Strict);
        }


        public IEnumerable<Category> GetCategories()
        {
            EnsureLoggedIn();
            // Null is passed for the parameter between the session id and Callback.
            return client.GetCategories(login.Session.Id, null, Callback, Pretty, Strict);
        }


        public void UpdateCategory(int categoryId, string name)
        {
            EnsureLoggedIn();
            // Forwards to the client method under its existing spelling, RenameCatgory.
            client.RenameCatgory(login.Session.Id, categoryId, name, Callback, Pretty, Strict);
        }


        #endregion

        #region Community Methods

        public IEnumerable<Community> GetCommunities()
        {
            EnsureLoggedIn();
            return client.GetCommunities(login.Session.Id, Callback, Pretty, Strict);
        }

        #endregion

        #region Family Methods

        public void AddFamily(string nickname)
        {
            EnsureLoggedIn();
            client.AddFamily(login.Session.Id, nickname, Callback, Pretty, Strict);
        }


        public IEnumerable<Family> GetFamily()
        {
            EnsureLoggedIn();
            return client.GetFamily(login.Session.Id, Callback, Pretty, Strict);
        }


        public void RemoveFamily(string nickname)
        {
            EnsureLoggedIn();
            client.RemoveFamily(login.Session.Id, nickname, Callback, Pretty, Strict);
        }


        public void RemoveAllFamily()
        {
            EnsureLoggedIn();
            client.RemoveAllFamily(login.Session.Id, Callback, Pretty, Strict);
        }

        #endregion

        #region Friend Methods

        public void AddFriend(string nickname)
        {
            EnsureLoggedIn();
            client.AddFriend(login.Session.Id, nickname, Callback, Pretty, Strict);
        }


        public IEnumerable<Friend> GetFriends()
        {
            EnsureLoggedIn();
            return client.GetFriends(login.Session.Id, Callback, Pretty, Strict);
        }


        public void RemoveFriend(string nickname)
        {
            EnsureLoggedIn();
            client.RemoveFriend(login.Session.Id, nickname, Callback, Pretty, Strict);
        }


        public void RemoveAllFriends()
        {
            EnsureLoggedIn();
            client.RemoveAllFriends(login.Session.Id, Callback, Pretty, Strict);
        }
        #endregion

        #region Image Methods

        public void ApplyImageWatermark(int imageId, int watermarkId)
        {
            EnsureLoggedIn();
            client.ApplyImageWatermark(login.Session.Id, imageId, Callback, Pretty, Strict, watermarkId);
        }

        public void ChangeImagePosition(int imageId, int position)
        {
            EnsureLoggedIn();
            client.ChangeImagePosition(login.Session.Id, imageId, position, Callback, Pretty, Strict);
        }


        public void DeleteImage(int imageId)
        {
            EnsureLoggedIn();
            // Only Pretty and Strict are forwarded here; Callback is not passed.
            client.DeleteImage(login.Session.Id, imageId, Pretty, Strict);
        }



        public Image GetImageExif(int imageId, string imageKey)
        {
            EnsureLoggedIn();
            return client.GetImageExif(login.Session.Id, imageId, imageKey, Pretty, Strict);
        }



        public Image GetImageInfo(int imageId, string imageKey)
        {
            EnsureLoggedIn();
            return client.GetImageInfo(login.Session.Id, imageId, imageKey, Pretty, Strict);
        }

        #endregion

        #region Image Methods

        public IEnumerable<Image> GetImages(int albumId, string albumKey)
        {
            // The key is required before login, so a null or empty key fails without starting a
            // session.
            Require.NotNullOrEmpty(albumKey, "albumKey");

            EnsureLoggedIn();
            // Unlike most operations, this call passes none of Callback, Pretty or Strict.
            return client.GetImages(login.Session.Id, albumId, true, null, null, albumKey);
        }

        public Image GetImageUrls(int imageId, string imageKey)
        {
            Require.NotNullOrEmpty(imageKey, "imageKey");
            EnsureLoggedIn();
            // The template argument is always TemplateType.Elegant; callers cannot choose another.
            return client.GetImageUrls(login.Session.Id, imageId, TemplateType.Elegant, null, null, imageKey);
        }

        public void RemoveImageWatermark(int imageId)
        {
            EnsureLoggedIn();
            client.RemoveImageWatermark(login.Session.Id, imageId, Callback, Pretty, Strict);
        }

        #endregion
    }
}
