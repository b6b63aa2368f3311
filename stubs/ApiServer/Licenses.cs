// Stand-in for the app's back end: licence routes. A licence is linked from the seed licences in
// 009 TestData (TestLicenseHelper) when the typed or scanned fields match one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using GarviRex.Common.Unified.Compatibility;
using GarviRex.Common.Unified.Features.Aamva;
using GarviRex.Common.Unified.Features.Licenses;
using GarviRex.Common.Unified.TestData;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using SkiaSharp;

namespace ApiServer
{
    public static class Licenses
    {
        static Store Store => Envelope.Store;

        public const string NoLicenseFound = "No License Found.";
        public const string NeedsUpdatedLicense = "Needs Updated License.";

        public static void Map(RouteGroupBuilder api)
        {
            // The cards that recorded duplicates issued keep their audit numbers.
            foreach (var order in Store.Users.SelectMany(u => u.Orders).Where(o => o.AuditNumber != null).OrderBy(o => o.PurchasedUtc))
                if (TestLicenseHelper.Get(order.ReferenceId) is { } license)
                    license.AuditNumber = order.AuditNumber;

            api.MapPost("/license", Envelope.Handle(c => AddLicense(c, c.Read<LicenseContract>())));
            api.MapGet("/license", Envelope.Handle(c => GetLicense(c)));
            api.MapPost("/license/details", Envelope.Handle(c => GetLicenseDetails(c)));
            api.MapGet("/license/render", Envelope.Handle(c => Render(c)));
            api.MapDelete("/license", Envelope.Handle(c => DeleteLicense(c)));
            api.MapPost("/license/support", Envelope.Handle(c => SubmitAlreadyLinkedTicket(c, c.Read<LicenseContract>())));
        }

        static string Norm(string value) => (value ?? string.Empty).Trim().ToUpperInvariant();

        /// <summary>
        /// The seed licence with this number and audit number whose names match; a middle name or
        /// suffix is compared only when one was given.
        /// </summary>
        public static TestLicenseBase FindSeedLicense(string number, string auditNumber, ILicenseName names)
        {
            var license = TestLicenseHelper.Get(Norm(number));
            if (license == null || Norm(license.AuditNumber) != Norm(auditNumber) || names == null)
                return null;
            if (Norm(license.FirstName) != Norm(names.FirstName) || Norm(license.LastName) != Norm(names.LastName))
                return null;
            if (Norm(names.MiddleName) != string.Empty && Norm(license.MiddleName) != Norm(names.MiddleName))
                return null;
            if (Norm(names.Suffix) != string.Empty && Norm(license.Suffix) != Norm(names.Suffix))
                return null;
            return license;
        }

        public static TestLicenseBase LinkedLicense(User user)
            => user?.DriverLicenseNumber == null ? null : TestLicenseHelper.Get(user.DriverLicenseNumber);

        /// <summary>
        /// A recorded duplicate issues a new card: the licence's record takes a new audit number,
        /// "mailed" (printed) to the holder.
        /// </summary>
        public static void IssueCard(User user, Order order)
        {
            var license = TestLicenseHelper.Get(order.ReferenceId);
            do
                order.AuditNumber = RandomNumberGenerator.GetInt32(0, 10000).ToString("D4");
            while (order.AuditNumber == license.AuditNumber);
            license.AuditNumber = order.AuditNumber;
            Store.Mail(user.Email, $"A new card of your licence {license.DriversLicenseNumber} was issued, with the audit number {license.AuditNumber}.");
        }

        /// <summary>Whether a recorded duplicate issued the licence a new card after the account linked it.</summary>
        static bool HoldsAnOldCard(User user, TestLicenseBase license)
            => user.Orders.Any(o => o.Kind == "duplicate" && o.ReferenceId == license.DriversLicenseNumber && o.PurchasedUtc > user.LicenseLinkedUtc);

        static LicenseContract ToContract(TestLicenseBase license, User user) => new LicenseContract
        {
            DriverLicenseNumber = license.DriversLicenseNumber,
            LicenseClass = license.LicenseClass,
            FirstName = license.FirstName,
            MiddleName = license.MiddleName,
            LastName = license.LastName,
            Suffix = license.Suffix,
            AuditNumber = license.AuditNumber,
            Verified = true,
            PersonalStatus = license.PersonalStatus,
            LicenseExpireDate = license.LicenseDocument?.ExpirationDate ?? default,
            CreatedDateUtc = user.LicenseLinkedUtc,
            LastUpdateDateUtc = user.LicenseLinkedUtc,
            SecretBytes = user.LicenseSecretBytes,
            SecretId = user.LicenseSecretId,
            IsPurchased = user.IsPurchased,
            IsRenewalPending = Renewals.IsRenewalPending(user, license),
            IsEligibleForRenewal = Renewals.Ineligibility(user, license, false) == null
        };

        static object AddLicense(Call call, LicenseContract contract)
        {
            var user = Store.UserOf(call.Session);
            var license = FindSeedLicense(contract?.DriverLicenseNumber, contract?.AuditNumber, contract);
            if (license == null)
                return Account.Fail<LicenseContract>(nameof(contract.DriverLicenseNumber), "We could not find a license matching the information provided. Please check the name, license number and audit number and try again.");

            var linkedElsewhere = Store.Users.Any(u => u != user && u.DriverLicenseNumber == license.DriversLicenseNumber);
            if (linkedElsewhere)
                return Account.Fail<LicenseContract>(nameof(contract.DriverLicenseNumber), "This license is already linked to another account.");

            if (user.DriverLicenseNumber != license.DriversLicenseNumber)
            {
                user.DriverLicenseNumber = license.DriversLicenseNumber;
                user.LicenseLinkedUtc = DateTime.UtcNow;
                // The shared secret behind the app's VerifyYou codes.
                user.LicenseSecretBytes = RandomNumberGenerator.GetBytes(64);
                user.LicenseSecretId = RandomNumberGenerator.GetInt32(1, int.MaxValue);
                user.FacialMatchPassed = false;
                Store.Save();
                Console.WriteLine($"Linked licence {license.DriversLicenseNumber} to {user.Email}");
            }
            return Account.Ok(ToContract(license, user));
        }

        static object GetLicense(Call call)
        {
            var user = Store.UserOf(call.Session);
            var license = LinkedLicense(user);
            if (license == null)
                return Account.Fail<LicenseContract>(null, NoLicenseFound);
            if (HoldsAnOldCard(user, license))
                return Account.Fail<LicenseContract>(null, NeedsUpdatedLicense);
            return Account.Ok(ToContract(license, user));
        }

        static object GetLicenseDetails(Call call)
        {
            var license = LinkedLicense(Store.UserOf(call.Session));
            if (license == null)
                return Account.Fail<LicenseDetailsContract>(null, NoLicenseFound);
            return Account.Ok(new LicenseDetailsContract
            {
                IsRealID = license.IsRealID,
                AAMVACode = new AamvaBarcodeContract { LicenseInfo = license }.BuildAamvaString(),
                DateOfBirth = license.DateOfBirth,
                IssueDate = license.LicenseDocument?.IssueDate ?? default,
                DornetoCredential = license.DornetoCredential,
                LicenseMedia = license.LicenseMedia,
                // A licence without endorsements or restrictions has empty lists, as a server answers.
                LicenseEndorsements = license.LicenseEndorsements ?? new List<LicenseEndorsementContract>(),
                LicenseRestrictions = license.LicenseRestrictions ?? new List<LicenseRestrictionContract>()
            });
        }

        static object DeleteLicense(Call call)
        {
            var user = Store.UserOf(call.Session);
            if (user.DriverLicenseNumber == null)
                return Account.Fail(null, NoLicenseFound);
            Console.WriteLine($"Unlinked licence {user.DriverLicenseNumber} from {user.Email}");
            user.DriverLicenseNumber = null;
            user.LicenseSecretBytes = null;
            user.LicenseSecretId = 0;
            user.FacialMatchPassed = false;
            user.Credentials.Clear();
            Store.Save();
            return new CommandResultBase();
        }

        static object SubmitAlreadyLinkedTicket(Call call, LicenseContract contract)
        {
            var user = Store.UserOf(call.Session);
            Store.Mail("support", $"{user.Email} asks for licence {contract?.DriverLicenseNumber} ({contract?.LastName}, {contract?.FirstName}), which is linked to another account.");
            return Account.Ok(true);
        }

        /// <summary>
        /// Draws the licence card (the front) as a PNG.
        /// </summary>
        static object Render(Call call)
        {
            var license = LinkedLicense(Store.UserOf(call.Session));
            if (license == null)
                return null;

            var portrait = license.LicenseMedia?.FirstOrDefault(m => m.LicenseMediaType != "ApplicantSignature" && m.Data != null);
            var signature = license.LicenseMedia?.FirstOrDefault(m => m.LicenseMediaType == "ApplicantSignature" && m.Data != null);
            var png = Card(new SKColor(0xF4, 0xF1, 0xE8), (license.State ?? "") + "  DRIVER'S LICENSE", 44, 62, 360,
                canvas =>
                {
                    DrawImage(canvas, portrait?.Data, new SKRect(30, 115, 330, 515));
                    DrawImage(canvas, signature?.Data, new SKRect(30, 530, 330, 620));
                },
                ("DL NO / CLASS", license.DriversLicenseNumber + "   CLASS " + license.LicenseClass),
                ("NAME", $"{license.LastName}, {license.FirstName} {license.MiddleName} {license.Suffix}".Trim()),
                ("ADDRESS", $"{license.AddressLine1} {license.AddressLine2}".Trim()),
                ("", $"{license.City}, {license.State} {license.ZipCode}"),
                ("DOB / ISS / EXP", $"{license.DateOfBirth:MM/dd/yyyy}   {license.LicenseDocument?.IssueDate:MM/dd/yyyy}   {license.LicenseDocument?.ExpirationDate:MM/dd/yyyy}"),
                ("SEX / HGT / WGT / EYES", $"{license.SexType}   {license.Height}   {license.Weight}   {license.EyeColor}"),
                ("STATUS / AUDIT", $"{license.PersonalStatus}   {license.AuditNumber}"));
            return new RawContent { Data = png, ContentType = "image/png" };
        }

        /// <summary>
        /// A card of the server's own drawing (the licence, a registration certificate) as a PNG:
        /// the background, the title band, its pictures, then each labelled line from x.
        /// </summary>
        internal static byte[] Card(SKColor background, string heading, float headingSize, float headingY, float x,
            Action<SKCanvas> pictures, params (string Name, string Value)[] lines)
        {
            const int width = 1012, height = 638;
            using var surface = SKSurface.Create(new SKImageInfo(width, height));
            var canvas = surface.Canvas;
            canvas.Clear(background);
            using var band = new SKPaint { Color = new SKColor(0x1D, 0x3B, 0x6E) };
            canvas.DrawRect(0, 0, width, 90, band);
            using var title = new SKPaint { Color = SKColors.White, TextSize = headingSize, IsAntialias = true, Typeface = SKTypeface.FromFamilyName(null, SKFontStyle.Bold) };
            canvas.DrawText(heading, 30, headingY, title);
            pictures?.Invoke(canvas);

            using var label = new SKPaint { Color = new SKColor(0x55, 0x55, 0x55), TextSize = 20, IsAntialias = true };
            using var text = new SKPaint { Color = SKColors.Black, TextSize = 30, IsAntialias = true, Typeface = SKTypeface.FromFamilyName(null, SKFontStyle.Bold) };
            var y = 130f;
            foreach (var (name, value) in lines)
            {
                canvas.DrawText(name, x, y, label);
                canvas.DrawText(value ?? "", x, y + 32, text);
                y += 70;
            }

            using var image = surface.Snapshot();
            using var png = image.Encode(SKEncodedImageFormat.Png, 100);
            return png.ToArray();
        }

        static void DrawImage(SKCanvas canvas, byte[] data, SKRect rect)
        {
            if (data == null)
                return;
            using var skData = SKData.CreateCopy(data);
            using var codec = SKCodec.Create(skData);
            if (codec == null)
                return;
            using var bitmap = SKBitmap.Decode(codec);
            if (bitmap == null)
                return;
            var scale = Math.Min(rect.Width / bitmap.Width, rect.Height / bitmap.Height);
            var w = bitmap.Width * scale;
            var h = bitmap.Height * scale;
            canvas.DrawBitmap(bitmap, new SKRect(rect.Left, rect.Top, rect.Left + w, rect.Top + h));
        }
    }
}
