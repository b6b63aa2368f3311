/*
 * Wraps each outgoing HTTP call in a signed and encrypted envelope and unwraps the signed,
 * encrypted reply. SendAsync reads the current user state and calls GenerateRequest. That method
 * picks the keys, adds the version, token and signature headers, and encrypts the body. The
 * returned RequestConfig carries those keys and the token into ParseEncryptedResponse. There the
 * reply's signature and token header are checked against them, and the body is decrypted in place.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Common.Crypto;
using GarviRex.Forms.Features.Users;
using GarviRex.Common.Unified.Extensions;
using Newtonsoft.Json;
using Refit;
using Xamarin.Essentials;
using GarviRex.Common.Unified.Features.Network;
using System.Net;

namespace GarviRex.Forms.Network
{
	public class AuthenticatedHttpClientHandler : HttpClientHandler
	{
		/// <summary>
		/// Called once per request, so each send uses the user state current at that moment.
		/// </summary>
		private readonly Func<UserState> getUserState;
		private readonly string defaultServerPublicKey;

		public AuthenticatedHttpClientHandler(Func<UserState> getUserState, string defaultServerPublicKey)
		{
			this.getUserState = getUserState;
			this.defaultServerPublicKey = defaultServerPublicKey;
		}

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{

			var userState = getUserState.Invoke();
			// A null result means a logged-in user lacks the stored keys; the request is then
			// never sent.
			var requestConfig = await GenerateRequest(defaultServerPublicKey, request, userState);

			if (requestConfig == null)
			{
				// Refit raises this 426 as an ApiException, and BaseApiService handles it. This
				// plain-text content is not JSON, so it falls to the re-authenticate branch.
				return new HttpResponseMessage(HttpStatusCode.UpgradeRequired) { Content = new StringContent("Logout required to switch to new security protocol.") };
			}

			// Caps the send at 100 seconds; the linked token cancels on whichever fires first,
			// this timeout or the caller's token.
			var cancellationTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(100));
			var linkedCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, cancellationTokenSource.Token);

			var response = await base.SendAsync(request, linkedCancellationTokenSource.Token).ConfigureAwait(false);
			// Buffers the body so it can be read twice: once for hashing and once for decryption.
			await response.Content.LoadIntoBufferAsync();

			return await ParseEncryptedResponse(response, requestConfig);
		}

		public static async Task<HttpResponseMessage> ParseEncryptedResponse(HttpResponseMessage response, RequestConfig requestConfig)
		{
			var responseSignature = response.TryGetHeader("Signature");
			// An unsigned reply is replaced by an empty response with the same status. Its headers
			// and body are dropped.
			if (responseSignature == null)
				return new HttpResponseMessage(response.StatusCode) { RequestMessage = response.RequestMessage };
			var hash = await HashHelper.ComputeResponseHash(response);

			var decodedSignature = Convert.FromBase64String(responseSignature);
			// The signature arrives encrypted to the device key, so it is decrypted before
			// verification against the server key chosen for this request.
			decodedSignature = RsaHelper.Decrypt(requestConfig.UserDevicePrivateKey, decodedSignature);
			var isValid = RsaHelper.VerifyHash(requestConfig.ServerPublicKey, hash, decodedSignature);
			if (!isValid)
			{
				throw new Exception("response was tampered with");
			}
			
			var requestToken = response.TryGetHeader("requestToken");
			// The token echoed by the server must match the one sent, ignoring case; otherwise the
			// reply is rejected like a bad signature.
			var isTokenValid = string.Equals(requestToken, requestConfig.RequestToken, StringComparison.OrdinalIgnoreCase);
			if (!isTokenValid)
			{
				throw new Exception("response was tampered with");
			}
			

			var responseBodyBuffer = await response.GetResponseBodyBuffer();
			// Empty bodies are left as they are because there is nothing to decrypt.
			if (responseBodyBuffer.Length != 0)
			{
				var decodedResponseBody = RsaHelper.Decrypt(requestConfig.UserDevicePrivateKey, responseBodyBuffer);
				response.SetResponseBodytoBuffer(decodedResponseBody);
			}

			return response;
		}

		public static async Task<RequestConfig> GenerateRequest(string defaultServerPublicKey, HttpRequestMessage request, UserState userState)
		{
			// Keys are only required once an API key exists; anonymous callers get generated keys
			// below.
			if (!string.IsNullOrEmpty(userState?.ApiKey))
			{
				if (userState.ServerIssuedPublicKey == null || userState.UserDevicePrivateKey == null)
					return null;
			}
			var timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			var nonce = Guid.NewGuid().ToString("D");
			request.Headers.Add("PacketVersion", "1");
			request.Headers.Add("PublicKeyId", "1");
			var apiKey = userState?.ApiKey;
			string serverPublicKey;
			string userDevicePrivateKey;
			string requestToken;
			if (!string.IsNullOrEmpty(apiKey))
			{
				serverPublicKey = userState?.ServerIssuedPublicKey;
				userDevicePrivateKey = userState.UserDevicePrivateKey;
				requestToken = RequestTokenHelper.EncodeAndEncryptRequestToken(defaultServerPublicKey, apiKey, nonce, timestamp, "0");

			}
			else
			{
				// Reuses a stored device key when present, else makes a fresh pair. Either way it
				// travels in the returned config so the reply can be decrypted.
				userDevicePrivateKey = userState?.UserDevicePrivateKey ?? RsaHelper.CreateNewKeyPair();
				serverPublicKey = defaultServerPublicKey;
				var userDevicePublicKey = RsaHelper.GetPublicKey(userDevicePrivateKey);
				// Only this path embeds the device public key in the token.
				requestToken = RequestTokenHelper.EncodeAndEncryptRequestToken(defaultServerPublicKey, "0", nonce, timestamp, userDevicePublicKey);
			}
			request.Headers.Add("RequestToken", requestToken);

			var requestBuffer = await request.GetRequestBodyBuffer();
			if (requestBuffer.Length != 0)
			{
				// The body is encrypted before hashing, so the signature is computed over the
				// encrypted body.
				var encryptedRequestBody = RsaHelper.Encrypt(serverPublicKey, requestBuffer);

				request.SetRequestBodytoBuffer(encryptedRequestBody);
			}
			var hash = await HashHelper.ComputeRequestHash(request);
			var requestSignature = RsaHelper.SignHash(userDevicePrivateKey, hash);
			// The signature is always encrypted with the default server key, even when a
			// server-issued key encrypted the body.
			requestSignature = RsaHelper.Encrypt(defaultServerPublicKey, requestSignature);
			request.Headers.Add("Signature", Convert.ToBase64String(requestSignature));
			return new RequestConfig
			{
				ServerPublicKey = serverPublicKey,
				UserDevicePrivateKey = userDevicePrivateKey,
				RequestToken = requestToken
			};
		}

		public class RequestConfig
		{
			public string ServerPublicKey { get; set; }
			public string UserDevicePrivateKey { get; set; }

			public string RequestToken { get; set; }
		}
	}
}
