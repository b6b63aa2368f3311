// Stand-in for the app's back end: the face scan routes (FaceTec keys, session tokens and the
// liveness and face match check). There is no face matching service here: a scan is accepted
// when it was made in a session this server opened for the user and its face image matches the
// portrait of the user's licence (both made small and grey, and compared pixel by pixel).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.FaceTec;
using GarviRex.Common.Unified.Features.FacialMatch;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using SkiaSharp;

namespace ApiServer
{
    /// <summary>
    /// The session token answer; the contract class lives in the app (011 Network).
    /// </summary>
    public class FaceTecSessionToken
    {
        public string Token { get; set; }
    }

    public static class FaceTec
    {
        static Store Store => Envelope.Store;

        static readonly TimeSpan SessionLifetime = TimeSpan.FromMinutes(10);

        static readonly ConcurrentDictionary<string, (string Email, DateTime ExpiresUtc)> Sessions = new();

        static FaceTecConfigurationDto keys;

        /// <summary>
        /// The FaceTec keys are made once and kept in the data folder: a device key, a mobile
        /// encryption key and the public half of the key face maps are encrypted to.
        /// </summary>
        public static void Init(string dataFolder)
        {
            var file = Path.Combine(dataFolder, "facetec-keys.json");
            if (File.Exists(file))
            {
                keys = JsonSerializer.Deserialize<FaceTecConfigurationDto>(File.ReadAllText(file));
                return;
            }
            using var rsa = RSA.Create(2048);
            File.WriteAllText(Path.Combine(dataFolder, "facetec-facemap-key.pem"), rsa.ExportRSAPrivateKeyPem());
            keys = new FaceTecConfigurationDto
            {
                DeviceKey = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)),
                MobileEncryptionKey = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32)),
                FaceMapEncryptionPublicKey = rsa.ExportSubjectPublicKeyInfoPem()
            };
            File.WriteAllText(file, JsonSerializer.Serialize(keys));
        }

        public static void Map(RouteGroupBuilder api)
        {
            api.MapGet("/config/facetec-keys", Envelope.Handle(c => keys));
            api.MapGet("/facial-match/session-token", Envelope.Handle(SessionToken));
            api.MapPost("/license/facial-match", Envelope.Handle(c => Credentials.Signed<CredentialFacialMatchDto>(c, (user, dto) => FacialMatch(c, user, dto))));
        }

        static object SessionToken(Call call)
        {
            if (Licenses.LinkedLicense(Store.UserOf(call.Session)) == null)
                return Account.Fail<FaceTecSessionToken>(null, Licenses.NoLicenseFound);
            foreach (var old in Sessions.Where(x => x.Value.ExpiresUtc < DateTime.UtcNow).ToList())
                Sessions.TryRemove(old.Key, out _);
            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
            Sessions[token] = (call.Session.Email, DateTime.UtcNow + SessionLifetime);
            return Account.Ok(new FaceTecSessionToken { Token = token });
        }

        static bool IsImage(string base64)
        {
            try
            {
                using var data = SKData.CreateCopy(Convert.FromBase64String(base64 ?? ""));
                using var codec = SKCodec.Create(data);
                return codec != null && codec.Info.Width > 0 && codec.Info.Height > 0;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>The mean difference of grey levels (0-255) under which two faces match.</summary>
        const double Tolerance = 24;

        /// <summary>
        /// An image decoded to 32x32 grey levels, or null when it is no image.
        /// </summary>
        static byte[] Greyscale(byte[] image)
        {
            using var bitmap = SKBitmap.Decode(image);
            using var small = bitmap?.Resize(new SKImageInfo(32, 32), SKFilterQuality.Medium);
            return small?.Pixels.Select(p => (byte)((p.Red * 299 + p.Green * 587 + p.Blue * 114) / 1000)).ToArray();
        }

        static bool Matches(string faceBase64, byte[] portrait)
        {
            var face = Greyscale(Convert.FromBase64String(faceBase64));
            var expected = portrait == null ? null : Greyscale(portrait);
            return face != null && expected != null && face.Zip(expected, (a, b) => Math.Abs(a - b)).Average() < Tolerance;
        }

        /// <summary>
        /// Marks the user's face match as passed when the scan is accepted; the session is used up
        /// either way.
        /// </summary>
        static object FacialMatch(Call call, User user, CredentialFacialMatchDto dto)
        {
            var result = new FacialMatchResultDto();
            if (dto.SessionId == null || !Sessions.TryRemove(dto.SessionId, out var session) || session.Email != user.Email || session.ExpiresUtc < DateTime.UtcNow)
                result.ErrorMessages.Add("Your facial scan session has expired. Please try again.");
            else if (Licenses.LinkedLicense(user) == null)
                result.ErrorMessages.Add(Licenses.NoLicenseFound);
            else if (string.IsNullOrEmpty(dto.FaceScan) || !IsImage(dto.AuditTrailImage))
                result.ErrorMessages.Add("No face was found in the scan. Please try again.");
            else if (!Matches(dto.AuditTrailImage, Licenses.LinkedLicense(user).LicenseMedia?.FirstOrDefault(m => m.LicenseMediaType == "FrontPortrait")?.Data))
                Console.WriteLine($"Facial match failed for {user.Email}: the face is not the licence's portrait");
            else
            {
                result.Succeeded = true;
                user.FacialMatchPassed = true;
                Store.Save();
                Console.WriteLine($"Facial match passed for {user.Email}");
            }
            return Credentials.Encrypted(call, result);
        }
    }
}
