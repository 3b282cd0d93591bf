namespace Smugmug
{
	/// <summary>
	/// Provides a protocol for JSON requests and responses.
	/// </summary>
	public class JsonProtocol : IProtocol
	{
		/// <summary>
		/// Gets a <see cref="JsonResponse"/>.
		/// </summary>
		/// <param name="message">The message to be used as the body of the response.</param>
		/// <returns>A <see cref="JsonResponse"/>.</returns>
		public IResponse GetResponse(string message)
		{
			// The response type follows the protocol, so a client built with JsonProtocol parses
			// every answer as JSON.
			return new JsonResponse(message);
		}

		/// <summary>
		/// Gets a <see cref="JsonResponse{T}"/>.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="message">The message to be used as the body of the response.</param>
		/// <returns>A <see cref="JsonResponse{T}"/>.</returns>
		public IResponse<T> GetResponse<T>(string message) where T : new()
		{
			return new JsonResponse<T>(message);
		}

		/// <summary>
		/// Gets the base Url for the JSON service.
		/// </summary>
		/// <value>The base Url on the configured host.</value>
		public string BaseUrl
		{
			// Config.Host is read on every call, so a changed host applies to the next request. No
			// slash is added between host and path: host "h" gives "h/services/api/json".
			get
			{
				return Config.Host + "/services/api/json";
			}
		}
	}
}
