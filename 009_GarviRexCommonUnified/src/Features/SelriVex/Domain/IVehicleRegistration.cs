using System;
using GarviRex.Common.Unified.Features.Credentials;
using GarviRex.Common.Unified.Features.SelriVex.Constants;

namespace GarviRex.Common.Unified.Features.SelriVex.Domain
{
    /// <summary>
    /// Extends ICredential, so every registration also carries ReferenceId and Ownership.
    /// </summary>
    public interface IVehicleRegistration : ICredential
    {
        string VIN { get; set; }
        string DriversLicenseNumber { get; set; }
        string LicensePlateNumber { get; set; }
        /// <summary>
        /// The formatted owner name for display purposes. Should be non-null
        /// if FirstName and LastName are non-null.
        /// </summary>
        string OwnerName { get; set; }
        /// <summary>
        /// Vehicle Registration Flag 
        /// </summary>
        string Flags { get; set; }
        DateTimeOffset? AcquiredDate { get; set; }
        /// <summary>
        /// The End of the Validity Period for a particular site 
        /// that consumes this api and this Registration
        /// </summary>
        DateTimeOffset? ExpirationDate { get; set; }
        /// <summary>
        /// Used during Renewal Process to record the date of the new Registration count the renewal date
        /// </summary>
        DateTimeOffset? LastRenewalDate { get; set; }
        /// <summary>
        /// Used to persist when the Renewal Processor for this installation handled the update from ITI
        /// </summary>
        DateTimeOffset? LastRenewalProcessUtc { get; set; }
        VehicleRegistrationAddress Address { get; set; }
        VehicleRegistrationDescription Description { get; set; }
        /// <summary>
        /// IsDeleted, DeletedDateUtc and DeletedByApiKeyId match IDeleteable's members, though this
        /// interface does not inherit IDeleteable.
        /// </summary>
        bool IsDeleted { get; set; }
        /// <summary>
        /// if IsDeleted is true and DeletedByApiKeyId is not null, then it was removed by a user, else it is integrator removal
        /// </summary>
        bool IsRemovedByUser { get; }
        /// <summary>
        /// The creation timestamp and creator key id are non-nullable. The update and delete fields
        /// are nullable and stay null until those actions occur.
        /// </summary>
        DateTimeOffset CreatedDateUtc { get; set; }
        DateTimeOffset? UpdatedDateUtc { get; set; }
        DateTimeOffset? DeletedDateUtc { get; set; }
        int CreatedByApiKeyId { get; set; }
        int? UpdatedByApiKeyId { get; set; }
        int? DeletedByApiKeyId { get; set; }
    }
}
