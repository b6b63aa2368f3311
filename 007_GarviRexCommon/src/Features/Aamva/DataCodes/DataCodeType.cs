namespace GarviRex.Common.Features.Aamva.DataCodes
{
    /// <summary>
    /// Member names are the three-letter AAMVA element IDs, so renaming one breaks matching by
    /// name. Values are implicit ordinals, so new codes go at the end if numbers are kept.
    /// </summary>
    public enum DataCodeType
    {
        // MANDATORY
        DAQ, //Customer ID Number
        DCS, //Customer Family Name
        DDE, //Family Name Truncation

        // OPTIONAL
        DAC, //Customer First Name
        DDF, //First Name Truncation
        DAD, //Customer Middle Name or Initial
        DDG, //Middle Name Truncation
        DCA, //Jurisdiction Vehicle Class	
        DCB, //Jurisdiction Restriction Codes	
        DCD, //Jurisdiction Endorsement Codes	

        /// <summary>
        /// Barcode dates are raw strings whose layout (MMDDCCYY or CCYYMMDD) depends on the issuing
        /// country.
        /// </summary>
        DBD, //Document Issue Date	
        DBB, //Date of Birth	
        DBA, //Document Expiration Date	
        DBC, //Customer Gender Code	
        DAU, //Height	
        DAY, //Eye Color	
        DAG, //Address - Street 1	
        DAI, //Address - City	
        DAJ, //Address - Jurisdiction Code	
        DAK, //Address - Postal Code	
        DCF, //Document Discriminator	
        DCG, //Country Identification	
        DAH, //Address – Street 2
        DCU, //Vehicle Class - North Dakota, Windows Format	
        DCJ, //ORGAN DONOR = 1 ORGAN DONOR = 0 NOT ORGAN DONOR
        DCK, //INVENTORY CONTROL NUMBER
        DDA, //Compliance Indicator
        DDB, //Card Revision Date
        DDD, //Limited Duration Document Indicator
        DAW, //Weight (Pounds)
        DDH, //Under 18 Until
        DDJ, //Under 19 Until
        DDK, //Under 21 Until	
        DDL, //Under 25 Until

        // Custom Z-Fields
        ZLA, //Driver Record Number	
        ZLB, //Aircarft Pilot	
        ZLC, //Driver Record File Date	
        ZLD, //Document COR Indicator	
        ZLE, //Name Suffx	
        ZLF, //Date of Death	
        ZLG, //Palm Beach Habitual Offender Unit	
        ZLH, //Driver License Present Status	
        ZLI, //Air Certification
    }
}
