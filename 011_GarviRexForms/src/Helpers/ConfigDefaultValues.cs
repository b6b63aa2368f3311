/*
 * Supplies built-in configuration values: static string fields hold URLs, phone numbers, messages
 * and HTML fragments, and Default copies most of them into a new ConfigState. ConfigStateHelper
 * starts from Default when no saved config exists. After a sync it reads Default again to refill
 * blank concealed-carry fields. Because the fields are public, writable statics, a value assigned
 * elsewhere at runtime changes what every later Default call returns.
 */
using GarviRex.Forms.Data;

namespace GarviRex.Forms.Helpers
{
    public static class ConfigDefaultValues
    {
        /// <summary>
        /// These fields are static and not readonly, so any code may reassign them; Default reads
        /// whatever they hold at the moment it is evaluated, not values captured at startup.
        /// </summary>
        public static string WildlifeAccountUrl = "https://licensing-stage.example/dashboard";
        public static string AboutUrl = "http://www.app-vendor.example";
        public static string HelpUrl = "https://mobile-id.example/support";
        /// <summary>
        /// Plain-text message, unlike the HTML renewal and duplicate texts below; it has no
        /// counterpart in Default.
        /// </summary>
        public static string CovidHealthCardNotFoundMessage = "Your SMART Health Card could not be reliably located at this time. Please note that your information is not available until you have completed your vaccine series, and it may take a few days for your healthcare provider to make this information available to you.";
        public static string ShareTitle = "GarviRex";
        public static string ShareText = "Check out GarviRex!";
        public static string ShareUrl = "https://mobile-id.example/";
        /// <summary>
        /// HealthCardUrl, WildlifeCardHelpUrl and HelpFormUrl are not copied by Default and are not
        /// assigned by ConfigStateHelper's sync methods, so they keep these values unless code
        /// reassigns them.
        /// </summary>
        public static string HealthCardUrl = "https://mobile-id.example/smart-health-card-information/";
        public static string WildlifeCardHelpUrl = "https://www.wildlife-agency.example/";
        public static string HelpFormUrl = "https://mobile-id.example/help-form/";
        /// <summary>
        /// Phone numbers are kept as dash-separated display strings, not as parsed numbers.
        /// </summary>
        public static string WildlifeCallPhoneNumber = "555-555-0101";
        public static string WildlifeTextToTagNumber = "555-555-0102";
        /// <summary>
        /// These three concealed-carry values are the fallbacks ConfigStateHelper.SetNewProperties
        /// uses when a synced config leaves them null or empty.
        /// </summary>
        public static string ConcealedCarryPermitRenewalUrl = "https://state-police.example/services/concealed-handgun-information/";
        public static string ConcealedCarryPermitVerifyUrl = "https://permits.public-safety.example/FrontUser/RequestStatus.aspx";
        public static string ConcealedCarryPermitPhoneNumber = "555-555-0103";
        /// <summary>
        /// Verbatim string holding HTML: each doubled quote yields one quote, so the attribute
        /// reads size="4". The leading newline and indentation are part of the value. Entities such
        /// as &amp;apos; stay encoded for whatever renders the text.
        /// </summary>
        public static string RenewalEligibilityRequirements = @"
        <font size=""4"">
            <p>The following items are required to renew your credential (driver&apos;s license or state ID):</p>
        <ul>
        <li>Your Dorneto credential must be added to the GarviRex app</li>
        <li>A valid credit card backed by Visa, MasterCard, Discover, or American Express</li>
        </ul>
        </br>
        <p>You must visit a OMV location to renew your credential if</p>
        <ul>
        <li>Your credential has been expired for longer than a year.</li>
        <li>Your current home address is different from the address that appears on your physical credential (Dorneto law requires that your current home address appears on your credential. This is where the credential will be sent.)</li>
        <li>You require changes to your personal information as it appears on your credential, including address, name, weight, and donor status.</li>
        </ul>
        <br/>
        <p>Your credential renewal may include a Service Charge for electronic commerce in accordance with Dorneto Revised Statute 49:316.1.</p>
        <br />
        <strong>NOTICE: Dorneto Law requires that all vehicles you have registered be currently covered with the required limits of liability insurance or other security as provided under R.S. 32:861 et al.  The law is enforced by civil and criminal penalty.</strong>
        </font>";
        /// <summary>
        /// Same verbatim HTML form; each condition is a paragraph that starts with a bullet
        /// character and an &amp;ensp; entity, and a &lt;br/&gt; tag separates the conditions.
        /// </summary>
        public static string RenewalCertifyConditions = @"
        <font size=""4"">
            <p>By renewing my driver's license online, I am certifying under penalty of law the following:</p><br/>
            <p>•&ensp;I have not experienced any loss of consciousness other than normal sleep.</p><br/>
            <p>•&ensp;I do not have any mental or physical condition that would impair my ability to operate a motor vehicle safely.</p><br/>
            <p>•&ensp;All vehicles that I have registered are currently covered with the required limits of liability insurance or other security and said coverage will be maintained until such time as the vehicle is no longer utilized on the highways of this state or until the vehicle is transferred to another owner.</p><br/>
            <p>•&ensp;I understand that I will receive a new Driver's License credential to replace my current license.</p><br/>
            <p>•&ensp;I have been provided with information as required by R.S. 32:410(E) (4)(b).</p>
        </font>";
        /// <summary>
        /// Kept as a separate string from the renewal requirements, so a wording change there is
        /// not carried over here.
        /// </summary>
        public static string DuplicateEligibilityRequirements = @"
        <font size=""4"">
            <p>The following items are required to request a duplicate credential (driver&apos;s license or state ID):</p>
        <ul>
        <li>Your Dorneto credential must be added to the GarviRex app</li>
        <li>A valid credit card backed by Visa, MasterCard, Discover, or American Express</li>
        </ul>
        </br>
        <p>You must visit a OMV location to duplicate your credential if</p>
        <ul>
        <li>Your credential has been expired for longer than a year.</li>
        <li>Your current home address is different from the address that appears on your physical credential (Dorneto law requires that your current home address appears on your credential. This is where the duplicate credential will be sent.)</li>
        <li>You require changes to your personal information as it appears on your credential, including address, name, weight, and donor status.</li>
        </ul>
        <br/>
        <p>Your duplicate credential may include a Service Charge for electronic commerce in accordance with Dorneto Revised Statute 49:316.1.</p>
        <br />
        <strong>NOTICE: Dorneto Law requires that all vehicles you have registered be currently covered with the required limits of liability insurance or other security as provided under R.S. 32:861 et al.  The law is enforced by civil and criminal penalty.</strong>
        </font>";
        /// <summary>
        /// Duplicate-request certification text, in the same bullet-paragraph HTML form as
        /// RenewalCertifyConditions.
        /// </summary>
        public static string DuplicateCertifyConditions = @"
        <font size=""4"">
            <p>By reqesting a duplicate credential online, I am certifying under penalty of law the following:</p><br/>
            <p>•&ensp;I have not experienced any loss of consciousness other than normal sleep.</p><br/>
            <p>•&ensp;I do not have any mental or physical condition that would impair my ability to operate a motor vehicle safely.</p><br/>
            <p>•&ensp;All vehicles that I have registered are currently covered with the required limits of liability insurance or other security and said coverage will be maintained until such time as the vehicle is no longer utilized on the highways of this state or until the vehicle is transferred to another owner.</p><br/>
            <p>•&ensp;I understand that I will receive a new credential to replace my current credential.</p><br/>
            <p>•&ensp;I have been provided with information as required by R.S. 32:410(E)(4)(b).</p>
        </font>";

        /// <summary>
        /// Expression-bodied property: every access builds a new ConfigState from the current field
        /// values. Callers can therefore replace properties on the result without affecting the
        /// statics or other callers' objects. For example, SetNewProperties reads Default three
        /// times and so builds three separate objects, using one field from each. Properties not
        /// set here keep whatever ConfigState itself initializes them to, such as the trust
        /// contract list.
        /// </summary>
        public static ConfigState Default => new()
        {
                WildlifeAccountUrl = WildlifeAccountUrl,
                AboutUrl = AboutUrl,
                HelpUrl = HelpUrl,
                ShareTitle = ShareTitle,
                ShareText = ShareText,
                ShareUrl = ShareUrl,
                WildlifeCallPhoneNumber = WildlifeCallPhoneNumber,
                WildlifeTextToTagNumber = WildlifeTextToTagNumber,
                RenewalEligibilityRequirements = RenewalEligibilityRequirements,
                RenewalCertifyConditions = RenewalCertifyConditions,
                DuplicateEligibilityRequirements = DuplicateEligibilityRequirements,
                DuplicateCertifyConditions = DuplicateCertifyConditions,
                ConcealedCarryPermitPhoneNumber = ConcealedCarryPermitPhoneNumber,
                ConcealedCarryPermitVerifyUrl = ConcealedCarryPermitVerifyUrl,
                ConcealedCarryPermitRenewalUrl = ConcealedCarryPermitRenewalUrl,
        };
    }
}
