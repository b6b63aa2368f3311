/*
 * Models domestic driving privileges as CBOR maps. A DomesticDrivingPrivilege holds one
 * DomesticDrivingClass under domestic_vehicle_class, and that class carries a code, a description
 * and issue and expiry dates as Iso18013DateOnly. Both config classes add no property rules and
 * only declare map composition, so the layout comes from the MapKey attributes alone.
 */
using Common.Cbor;
using Common.Cbor.ModelConfiguration;

namespace Common.Iso18013.OfflineRetrieval.Response;

public class DomesticDrivingPrivilege
{
    [MapKey("domestic_vehicle_class", false)]
    public DomesticDrivingClass? VehicleClass { get; set; }
}

public class DomesticDrivingPrivilegeCborConfig : IEntityCborConfiguration<DomesticDrivingPrivilege>
{
    public void Configure(EntityConfigurationBuilder<DomesticDrivingPrivilege> builder) { }
    public CborCompositionType CompositionType => CborCompositionType.Map;
}

public class DomesticDrivingClass
{
    [MapKey("domestic_vehicle_class_code", true)]
    public string? ClassCode { get; set; }
        
    [MapKey("domestic_vehicle_class_description", true)]
    public string? ClassDescription { get; set; }

    [MapKey("issue_date", false)]
    public Iso18013DateOnly? IssueDate { get; set; }

    [MapKey("expiry_date", false)]
    public Iso18013DateOnly? ExpiryDate { get; set; }
}

public class DomesticDrivingClassCborConfig : IEntityCborConfiguration<DomesticDrivingClass>
{
    public void Configure(EntityConfigurationBuilder<DomesticDrivingClass> builder) { }

    public CborCompositionType CompositionType => CborCompositionType.Map;
}
