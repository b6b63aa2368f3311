/*
 * Stores the keep-logged-in flag and email address in secure storage, blocking on each
 * asynchronous read and write so the properties stay synchronous.
 */
using GarviRex.Forms.Data;
using GarviRex.Forms.Helpers;

namespace GarviRex.Forms.Configuration;

public class LoginSettings : ILoginSettings
{
    public bool KeepLoggedIn
    {
        // Missing or unparsable stored text reads as false.
        get => bool.TryParse(SecureStorageService.GetAsync(StorageKeys.KeepLoggedIn).Result, out var result) && result;
        set => SecureStorageService.SetAsync(StorageKeys.KeepLoggedIn, value.ToString()).Wait();
    }

    public string EmailAddress
    {
        // A missing email reads as empty text, and null is stored as empty.
        get => SecureStorageService.GetAsync(StorageKeys.EmailAddress).Result ?? "";
        set => SecureStorageService.SetAsync(StorageKeys.EmailAddress, value ?? "").Wait();
    }
}
