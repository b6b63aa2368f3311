// Stand-in for the app's back end: the server half of the request envelope. It mirrors
// 011 Network/AuthenticatedHttpClientHandler with 002's RsaHelper and HashHelper.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Common.Crypto;
using Microsoft.AspNetCore.Http;

namespace ApiServer
{
    /// <summary>
    /// One checked request: who sent it, with which keys, and its decrypted body.
    /// </summary>
    public class Call
    {
        public HttpContext Http { get; set; }
        public string RequestToken { get; set; }
        public Session Session { get; set; }
        public string DevicePublicKey { get; set; }
        public string ServerPrivateKey { get; set; }
        public byte[] Body { get; set; }

        public T Read<T>() where T : class
            => Body == null || Body.Length == 0 ? null : JsonSerializer.Deserialize<T>(Body, Envelope.ReadOptions);

        public string Route(string name) => Http.Request.RouteValues[name]?.ToString();
        public string Query(string name) => Http.Request.Query[name].ToString();
    }

    /// <summary>
    /// An answer with another status than 200 and no body, signed like any other.
    /// </summary>
    public class Status
    {
        public int Code { get; set; }
        public Status(int code) { Code = code; }
    }

    /// <summary>
    /// Raw bytes answered as they are (the licence rendering).
    /// </summary>
    public class RawContent
    {
        public byte[] Data { get; set; }
        public string ContentType { get; set; }
    }

    public static class Envelope
    {
        /// <summary>
        /// Refit's System.Text.Json defaults on the client: camelCase names, enums as strings.
        /// Reading is case-insensitive and takes enum names or numbers.
        /// </summary>
        public static readonly JsonSerializerOptions ReadOptions = new(JsonSerializerDefaults.Web)
        {
            Converters = { new JsonStringEnumConverter() }
        };

        /// <summary>
        /// Answers are camelCase with enums as numbers, which both the client's Refit reader and
        /// Newtonsoft (EncryptedResponse payloads) read whatever the enum members are named.
        /// </summary>
        public static readonly JsonSerializerOptions WriteOptions = new(JsonSerializerDefaults.Web);

        public static string DefaultPrivateKey { get; set; }
        public static Store Store { get; set; }

        /// <summary>
        /// Largest clock difference accepted before answering 418 (the client's wrong-time dialog).
        /// </summary>
        static readonly TimeSpan AllowedClockDrift = TimeSpan.FromMinutes(5);

        public static RequestDelegate Handle(Func<Call, object> handler, bool anonymousAllowed = false)
            => ctx => Run(ctx, call => Task.FromResult(handler(call)), anonymousAllowed);

        public static RequestDelegate HandleAsync(Func<Call, Task<object>> handler, bool anonymousAllowed = false)
            => ctx => Run(ctx, handler, anonymousAllowed);

        static async Task Run(HttpContext ctx, Func<Call, Task<object>> handler, bool anonymousAllowed)
        {
            var request = ctx.Request;
            var requestToken = request.Headers["RequestToken"].ToString();
            var signature = request.Headers["Signature"].ToString();
            if (string.IsNullOrEmpty(requestToken) || string.IsNullOrEmpty(signature))
            {
                await Bare(ctx, 400, "missing RequestToken or Signature");
                return;
            }

            var token = DecryptRequestToken(requestToken);
            if (token == null)
            {
                await Bare(ctx, 400, "bad RequestToken");
                return;
            }

            var drift = DateTimeOffset.UtcNow - DateTimeOffset.FromUnixTimeSeconds(token.Timestamp);
            if (drift.Duration() > AllowedClockDrift)
            {
                await Bare(ctx, 418, "clock drift " + drift);
                return;
            }

            var call = new Call { Http = ctx, RequestToken = requestToken };
            if (token.ApiKey != "0")
            {
                call.Session = Store.FindSession(token.ApiKey);
                if (call.Session == null)
                {
                    await Bare(ctx, 401, "unknown ApiKey");
                    return;
                }
                call.DevicePublicKey = call.Session.DevicePublicKey;
                call.ServerPrivateKey = call.Session.ServerPrivateKey;
            }
            else
            {
                if (!anonymousAllowed)
                {
                    await Bare(ctx, 401, "route needs a signed-in user");
                    return;
                }
                call.DevicePublicKey = token.UserDevicePublicKey;
                call.ServerPrivateKey = DefaultPrivateKey;
            }

            byte[] body;
            using (var buffer = new MemoryStream())
            {
                await request.Body.CopyToAsync(buffer);
                body = buffer.ToArray();
            }

            // The signature covers the body as sent (encrypted), like the client's hash.
            byte[] requestHash;
            using (var message = new HttpRequestMessage(new HttpMethod(request.Method), request.Scheme + "://" + request.Host + request.PathBase + request.Path + request.QueryString))
            {
                message.Headers.TryAddWithoutValidation("PacketVersion", request.Headers["PacketVersion"].ToString());
                message.Headers.TryAddWithoutValidation("PublicKeyId", request.Headers["PublicKeyId"].ToString());
                message.Headers.TryAddWithoutValidation("RequestToken", requestToken);
                if (body.Length != 0)
                    message.Content = new ByteArrayContent(body);
                requestHash = await HashHelper.ComputeRequestHash(message);
            }

            var signatureBytes = TryDecrypt(DefaultPrivateKey, signature);
            if (signatureBytes == null || !RsaHelper.VerifyHash(call.DevicePublicKey, requestHash, signatureBytes))
            {
                await Bare(ctx, 400, "bad Signature");
                return;
            }

            if (body.Length != 0)
            {
                call.Body = TryDecrypt(call.ServerPrivateKey, body);
                if (call.Body == null)
                {
                    await Bare(ctx, 400, "body not decryptable");
                    return;
                }
            }

            object result;
            try
            {
                // No answer means no such thing: 404.
                result = await handler(call) ?? new Status(404);
            }
            catch (Exception e)
            {
                Console.WriteLine($"{request.Method} {request.Path}: {e}");
                result = new Status(500);
            }

            Console.WriteLine($"{request.Method} {request.Path} user={call.Session?.Email ?? "-"} -> {Describe(result)}");
            await Answer(ctx, call, result);
        }

        static string Describe(object result) => result switch
        {
            Status s => s.Code.ToString(),
            RawContent r => $"200 {r.ContentType} {r.Data.Length} bytes",
            _ => "200 " + result.GetType().Name
        };

        static async Task Answer(HttpContext ctx, Call call, object result)
        {
            var statusCode = result is Status s ? s.Code : 200;
            byte[] clear;
            string contentType;
            if (result is Status)
            {
                clear = Array.Empty<byte>();
                contentType = null;
            }
            else if (result is RawContent raw)
            {
                clear = raw.Data;
                contentType = raw.ContentType;
            }
            else
            {
                clear = JsonSerializer.SerializeToUtf8Bytes(result, result.GetType(), WriteOptions);
                contentType = "application/json; charset=utf-8";
            }

            var body = clear.Length != 0 ? RsaHelper.Encrypt(call.DevicePublicKey, clear) : clear;

            byte[] responseHash;
            using (var message = new HttpResponseMessage((HttpStatusCode)statusCode))
            {
                message.Headers.TryAddWithoutValidation("requestToken", call.RequestToken);
                message.Content = new ByteArrayContent(body);
                responseHash = await HashHelper.ComputeResponseHash(message);
            }
            var signature = RsaHelper.Encrypt(call.DevicePublicKey, RsaHelper.SignHash(call.ServerPrivateKey, responseHash));

            ctx.Response.StatusCode = statusCode;
            ctx.Response.Headers["Signature"] = Convert.ToBase64String(signature);
            ctx.Response.Headers["requestToken"] = call.RequestToken;
            if (contentType != null)
                ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength = body.Length;
            await ctx.Response.Body.WriteAsync(body);
        }

        /// <summary>
        /// An unsigned answer, for requests that could not be checked: the client keeps only its
        /// status code.
        /// </summary>
        static Task Bare(HttpContext ctx, int statusCode, string reason)
        {
            if (reason != null)
                Console.WriteLine($"{ctx.Request.Method} {ctx.Request.Path} -> {statusCode} ({reason})");
            ctx.Response.StatusCode = statusCode;
            return Task.CompletedTask;
        }

        /// <summary>
        /// RsaHelper.Decrypt, with anything unreadable (bad Base64, bad OAEP block) giving null.
        /// </summary>
        public static byte[] TryDecrypt(string privateKeyXml, string base64)
        {
            try
            {
                return TryDecrypt(privateKeyXml, Convert.FromBase64String(base64));
            }
            catch (FormatException)
            {
                return null;
            }
        }

        public static byte[] TryDecrypt(string privateKeyXml, byte[] data)
        {
            try
            {
                return RsaHelper.Decrypt(privateKeyXml, data);
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return null;
            }
        }

        /// <summary>
        /// The reverse of RequestTokenHelper.EncodeAndEncryptRequestToken, with the default server
        /// key given as XML rather than a certificate thumbprint.
        /// </summary>
        static RequestTokenHelper.ParsedRequestToken DecryptRequestToken(string requestToken)
        {
            var decrypted = TryDecrypt(DefaultPrivateKey, requestToken);
            if (decrypted == null || decrypted.Length != 500)
                return null;

            using (var reader = new BinaryReader(new MemoryStream(decrypted, writable: false)))
            {
                var apiKey = reader.ReadString();
                var requestId = reader.ReadString();
                var timestamp = reader.ReadInt64();
                var userDevicePublicKey = reader.ReadString();
                return new RequestTokenHelper.ParsedRequestToken(apiKey, requestId, timestamp, userDevicePublicKey);
            }
        }
    }
}
