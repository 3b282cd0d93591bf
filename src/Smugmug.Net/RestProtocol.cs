namespace Smugmug
{
	/// <summary>
	/// Provides a protocol for RESTful requests and responses.
	/// </summary>
	public class RestProtocol : IProtocol
	{
		/// <summary>
		/// Gets a <see cref="RestResponse"/>.
		/// </summary>
		/// <param name="message">The message to be used as the body of the response.</param>
		/// <returns>A <see cref="RestResponse"/>.</returns>
		public IResponse GetResponse(string message)
		{
			return new RestResponse(message);
		}

		/// <summary>
		/// Gets a <see cref="RestResponse{T}"/>.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="message">The message to be used as the body of the response.</param>
		/// <returns>A <see cref="RestResponse{T}"/>.</returns>
		public IResponse<T> GetResponse<T>(string message) where T : new()
		{
			return new RestResponse<T>(message);
		}

		/// <summary>
		/// Gets the base Url for the REST service.
		/// </summary>
		/// <value>The static base Url.</value>
		public string BaseUrl
		{
			get
			{
				return Config.Host + "/services/api/rest";
			}
		}
	}
}
