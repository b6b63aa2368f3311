/*
 * Defines the CBOR-mapped models used in ISO 18013-5 mdoc exchanges: reader request namespaces,
 * reader authentication, and the mobile security object with its key and validity data. It also
 * holds NFC present and read callback settings, an NDEF builder and parser for static
 * handover-select messages, and small byte-array helpers. On the issuing side, SetDigestsFor
 * serializes each signed item, stores its bytes and hash, and fills ValueDigests; Sign then
 * serializes the object into a COSE_Sign1 payload. SetDigestsFor must run before Sign so the
 * signed payload carries the digests. On the receiving side, VerifyMdlDigests re-hashes the stored
 * item bytes and compares them against ValueDigests.
 */
using System ;
using System . Collections . Generic ;
using System . Linq ;
using System . Text ;
using System . Threading . Tasks ;
using Common . Cbor ;
using Common . Cbor . ModelConfiguration ;
using Common . Cbor . Serialization ;
using Common . Iso18013 . OfflineRetrieval . Response ;
using Common . Iso18013 . OfflineRetrieval . Request ;
using Common . Iso18013 . COSE ;
using Common . Iso18013 . Certificates ;
using Common . Iso18013 . Crypto ;
using System . Security . Cryptography ;
using Org . BouncyCastle . Utilities ;
using System . Diagnostics ;
using Common . Iso18013 . Engagement ;
using System . Threading ;
using NdefLibrary . Ndef ;
using Common . Iso18013 . Ndef ;
using Common . Iso18013 . Ndef . CustomIsoNdef ;
namespace Common . Iso18013 . OfflineRetrieval . Request
{
	/// <summary>
	/// Maps each data element name to a bool for each namespace, keyed by the MapKey strings
	/// through the FlatMap configuration below.
	/// </summary>
	public class NameSpaces
	{

		[MapKey("org.iso.18013.5.1", false) ]
		public Dictionary < string , bool > MdlDataElements
		{ get ; set ; } = new Dictionary < string , bool >
		();

		/// <summary>
		/// Unlike MdlDataElements, this has no initializer and stays null until assigned.
		/// </summary>
		[MapKey("org.iso.18013.5.1.aamva", false) ]
		public Dictionary < string , bool > AamvaDataElements
		{ get ; set ; }
	}

	/// <summary>
	/// Configure adds no property rules, so the serializer's layout for this type rests on the
	/// MapKey attributes and the FlatMap composition.
	/// </summary>
	public class NameSpacesCborConfig : IEntityCborConfiguration < NameSpaces >
	{

		public void Configure ( EntityConfigurationBuilder < NameSpaces > builder )
		{
		}
		public CborCompositionType CompositionType
		{ get { return
					CborCompositionType . FlatMap ; } }
	}
	/// <summary>
	/// Purpose defaults to a fixed string, so a new instance only needs SessionTranscript and
	/// ItemsRequestBytes set before serializing.
	/// </summary>
	public class ReaderAuthentication
	{

		public string Purpose
			{ get ; set ; } = "ReaderAuthentication" ;
		public SessionTranscript SessionTranscript
		{ get ; set ; }

		public DoubleEncodedCborBytes ItemsRequestBytes
		{ get ; set ; }
	}

	/// <summary>
	/// With List composition the three properties go out as an array in HasOrder order: Purpose
	/// first, then SessionTranscript, then ItemsRequestBytes. Swapping the orders changes the
	/// encoded bytes, which changes anything signed over them.
	/// </summary>
	public class ReaderAuthenticationCborConfig : IEntityCborConfiguration <
			ReaderAuthentication >
	{

		public void Configure ( EntityConfigurationBuilder < ReaderAuthentication
				> builder )
		{
			builder . Property ( x => x . Purpose )
				. HasOrder ( 0 )
				. IsRequired ( false ) ;
			builder . Property ( x => x . SessionTranscript )
				. HasOrder ( 1 )
				. IsRequired ( false ) ;
			builder . Property ( x => x . ItemsRequestBytes )
				. HasOrder ( 2 )
				. IsRequired ( false ) ;
		}
		public CborCompositionType CompositionType
		{ get { return CborCompositionType . List ; } }
	}
}
namespace Common . Iso18013 . OfflineRetrieval . Mso
{
	public class DeviceKeyInfo
	{

		[MapKey("deviceKey", true) ]
		public CoseKeyCommon DeviceKey
		{ get ; set ; }

		[MapKey("keyAuthorizations", false) ]
		public KeyAuthorizations KeyAuthorizations
		{ get ; set ; }

		[MapKey("keyInfo", false) ]
		public KeyInfo KeyInfo
		{ get ; set ; }
	}

	/// <summary>
	/// Adds no property rules; DeviceKeyInfo is laid out from its MapKey attributes as a flat map.
	/// </summary>
	public class DeviceKeyInfoCborConfig : IEntityCborConfiguration <
			DeviceKeyInfo >
	{

		public void Configure ( EntityConfigurationBuilder < DeviceKeyInfo >
				builder )
		{
		}
		public CborCompositionType CompositionType
		{ get { return
					CborCompositionType . FlatMap ; } }
	}

	public class KeyAuthorizations
	{

		[MapKey("nameSpaces", false) ]
		public List < string > AuthorizedNameSpaces
		{ get ; set ; }

		[MapKey("dataElements", false) ]
		public Dictionary < string , List < string >> AuthorizedDataElements
		{ get ; set ; }
	}

	public class KeyAuthorizationsCborConfig : IEntityCborConfiguration <
			KeyAuthorizations >
	{

		public void Configure ( EntityConfigurationBuilder < KeyAuthorizations >
				builder )
		{
		}
		public CborCompositionType CompositionType
		{ get { return
					CborCompositionType . FlatMap ; } }
	}

	/// <summary>
	/// Has no properties, so it serializes as an empty map through KeyInfoCborConfig.
	/// </summary>
	public class KeyInfo
	{
	}

	public class KeyInfoCborConfig : IEntityCborConfiguration < KeyInfo >
	{

		public void Configure ( EntityConfigurationBuilder < KeyInfo > builder
		)
		{
		}
		public CborCompositionType CompositionType
		{ get { return
					CborCompositionType . FlatMap ; } }
	}
	/// <summary>
	/// ValueDigests is keyed by namespace, then by item DigestId; each value is the hash of one
	/// tag-24-wrapped signed item.
	/// </summary>
	public class MobileSecurityObject
	{

		[MapKey("version", true) ]
		public string Version
			{ get ; set ; } = "1.0" ;
		[MapKey("digestAlgorithm", true) ]
		public string DigestAlgorithm
		{ get ; set ; }

		[MapKey("valueDigests", true) ]
		public Dictionary < string , Dictionary < uint , byte [] >>
			ValueDigests
		{ get ; set ; } = new Dictionary < string ,
			Dictionary < uint , byte [] >>
			() ;
		[MapKey("deviceKeyInfo", true) ]
		public DeviceKeyInfo DeviceKeyInfo
		{ get ; set ; }

		[MapKey("docType", true) ]
		public string DocType
		{ get ; set ; }

		[MapKey("validityInfo", true) ]
		public ValidityInfo ValidityInfo
		{ get ; set ; }
		/// <summary>
		/// Signs with the given signer. The payload is this object re-serialized and then wrapped
		/// as double-encoded CBOR. The signer's certificate goes in the unprotected header.
		/// </summary>
		public CoseSign1 Sign ( ICertificateHelper documentSignerKey , ICborSerializer cborSerializer )
		{
			var alg = documentSignerKey . SignatureAlgorithm ;
			var certInBytes = documentSignerKey . ExportCert () ;
			// Builds a fresh copy whose DigestAlgorithm comes from the signer's algorithm, not
			// from this instance. Version keeps its default on the copy.
			var coseSignBytes = cborSerializer . Serialize ( new MobileSecurityObject { DigestAlgorithm = alg . GetDigestName () , DocType = DocType , DeviceKeyInfo = DeviceKeyInfo , ValidityInfo = ValidityInfo , ValueDigests = ValueDigests } ) ;
			// Wrapping the serialized object as DoubleEncodedCborBytes makes the COSE payload the
			// embedded-CBOR form rather than the bare map.
			var tbsEndCoded = cborSerializer . Serialize (
					new DoubleEncodedCborBytes ( coseSignBytes ) ) ;
			CoseSign1 coseSign1 = new CoseSign1 { Payload = tbsEndCoded } ;
			// x5chain
			coseSign1 . Unprotected . Add ( 33u ,
					certInBytes ) ;
			// The result comes from CoseSign1.Sign, which receives the same signer and serializer.
			return coseSign1 . Sign ( documentSignerKey , cborSerializer ) ;
		}
		/// <summary>
		/// Rebuilds SignedItemBytes from SignedItems and records each item's SHA-256 under
		/// nameSpace at its DigestId. Item i's bytes end up at index i, which is the pairing
		/// VerifyMdlDigests relies on. Two items with the same DigestId leave only the later
		/// digest.
		/// </summary>
		public void SetDigestsFor ( IssuerSignedItems issuerSigned ,
				ICborSerializer cborSerializer , string nameSpace = KnownNameSpaces . IsoMdl )
		{
			// This is set unconditionally, so hashing is always SHA-256 here, whatever the value
			// was before.
			DigestAlgorithm = "SHA-256" ;
			// Clearing first keeps SignedItemBytes aligned index-for-index with SignedItems when
			// the method runs more than once.
			issuerSigned . SignedItemBytes . Clear () ;
			var signedItems = issuerSigned . SignedItems . ToList () ;
			for ( var i = 0 ; i < signedItems . Count ; i ++ )
			{
				var item = signedItems [ i ] ;
				// SignedItemBytes holds the inner bytes, as a received document does; the digest
				// covers them wrapped in tag 24.
				var innerBytes = cborSerializer . Serialize ( item ) ;
				var itemBytes = cborSerializer . Serialize (
						new DoubleEncodedCborBytes ( innerBytes ) ) ;
				issuerSigned . SignedItemBytes . Add ( innerBytes ) ;
				// A new hasher is created and disposed for each item.
				using ( var hasher = SHA256 . Create () )
				{
					var digest = hasher . ComputeHash ( itemBytes ) ;
					// Digests are written under the given namespace, and entries already in
					// ValueDigests are kept, so ids from earlier calls survive alongside new
					// ones.
					if ( ! ValueDigests . ContainsKey ( nameSpace ) )
					{
						ValueDigests [ nameSpace ] = new
							Dictionary < uint , byte [] >
							();
					}
					ValueDigests [ nameSpace ] [ item . DigestId ]
					= digest ;
				}
			}
		}
		/// <summary>
		/// Checks every item against the digests in the base mdl namespace. Results are combined
		/// with &amp;=, so every item is hashed even after one fails, and the result is true only
		/// if all match. An empty SignedItems returns true.
		/// </summary>
		public bool VerifyMdlDigests ( IssuerSignedItems issuerSigned ,
				ICborSerializer cborSerializer )
		{
			var success = true ;
			var signedItems = issuerSigned . SignedItems . ToList () ;
			for ( var i = 0 ; i < signedItems . Count ; i ++ )
			{
				var item = signedItems [ i ] ;
				// Re-wraps the received inner bytes in tag 24 so the hash covers the same form
				// SetDigestsFor hashed. Item i must sit at index i of SignedItemBytes; if there
				// are fewer byte entries than items, the indexing fails.
				byte [] rawBytes = cborSerializer . Serialize (
						new DoubleEncodedCborBytes ( issuerSigned . SignedItemBytes
							[ i ] ) ) ;
				success &= VerifyDigestFor ( item , rawBytes ) ;
			}
			return success ;
		}
		/// <summary>
		/// Looks up the expected digest by DigestId and hashes rawBytes with the algorithm named in
		/// DigestAlgorithm, matched case-sensitively.
		/// </summary>
		private bool VerifyDigestFor ( IIssuerSignedItem signedItem ,
				byte [] rawBytes )
		{
			// The Dictionary indexer throws KeyNotFoundException if the namespace or DigestId has
			// no entry, rather than returning false.
			var digest = ValueDigests [ "org.iso.18013.5.1" ] [ signedItem .
				DigestId ] ;
			if ( string . Equals ( DigestAlgorithm , "SHA-256" ,
						StringComparison . Ordinal ) )
			{
				using ( SHA256 hasher = SHA256 . Create () )
				{
					// The comparison runs in constant time, so timing does not show how many
					// leading bytes matched.
					return Arrays . ConstantTimeAreEqual ( hasher . ComputeHash ( rawBytes ) ,
							digest ) ;
				}
			}
			else if ( string . Equals ( DigestAlgorithm , "SHA-384" ,
						StringComparison . Ordinal ) )
			{
				using ( SHA384 hasher = SHA384 . Create () )
				{
					return Arrays . ConstantTimeAreEqual ( hasher . ComputeHash ( rawBytes ) ,
							digest ) ;
				}
			}
			else if ( string . Equals ( DigestAlgorithm , "SHA-512" ,
						StringComparison . Ordinal ) )
			{
				using ( SHA512 hasher = SHA512 . Create () )
				{
					return Arrays . ConstantTimeAreEqual ( hasher . ComputeHash ( rawBytes ) ,
							digest ) ;
				}
			}
			else
			{
				// Any name other than the three exact strings, including null, throws here.
				throw new NotSupportedException ( DigestAlgorithm ) ;
			}
		}
	}

	public class MobileSecurityObjectCborConfig : IEntityCborConfiguration <
			MobileSecurityObject >
	{

		public void Configure ( EntityConfigurationBuilder < MobileSecurityObject
				> builder )
		{
		}
		public CborCompositionType CompositionType
		{ get { return
					CborCompositionType . FlatMap ; } }
	}

	/// <summary>
	/// Only ExpectedUpdate is nullable; the other three are plain DateTimeOffset values and so
	/// always have a value when serialized.
	/// </summary>
	public class ValidityInfo
	{

		[MapKey("signed", true) ]
		public DateTimeOffset Signed
		{ get ; set ; }

		[MapKey("validFrom", true) ]
		public DateTimeOffset ValidFrom
		{ get ; set ; }

		[MapKey("validUntil", true) ]
		public DateTimeOffset ValidUntil
		{ get ; set ; }

		[MapKey("expectedUpdate", false) ]
		public DateTimeOffset ? ExpectedUpdate
		{ get ; set ; }
	}

	public class ValidityInfoCborConfig : IEntityCborConfiguration < ValidityInfo >
	{

		public void Configure ( EntityConfigurationBuilder < ValidityInfo >
				builder )
		{
		}
		public CborCompositionType CompositionType
		{ get { return
					CborCompositionType . FlatMap ; } }
	}
}
namespace Common . Iso18013 . NfcTransport
{
	public class PresentConfiguration
	{
		// Will provide a single Bytes that is output as a single
		// NDEF Record

		public byte [] BytesToPresent
		{ get ; set ; }

		/// <summary>
		/// Callback invoked with no arguments.
		/// </summary>
		public Action OnTagRead
		{ get ; set ; }
	}
	public class ReadConfiguration
	{

		/// <summary>
		/// Receives a byte array as its only argument.
		/// </summary>
		public Action < byte [] > OnTagFound
		{ get ; set ; }
	}
}

namespace Common . Iso18013 . Ndef
{
	public static class NdefMessageBuilder
	{
		/// <summary>
		/// Parses NDEF messages which should confirm to this most simple form defined byt ISO 18013-5
		/// <see href="https://www.iso.org/standard/69084.html">ISO 18013-5 Seureity Mechanicsm</see>
		/// Section 8.2.2.3.1
		///
		/// Message 
		///   (HandoverSelect) 1 × NDEF record
		///   (Alternative Carrier) 1 × NDEF record
		///   (Carrier Data) 1 × NDEF record
		///   
		/// </summary>
		public static HandoverParseResult ParseIsoStaticHandoverSelectMessage (
				byte [] messageBytes )
		{
			// Returns null on every rejection path: null input, a parse exception, a null message,
			// a record count other than three, or a record type or BLE payload that fails the
			// checks below. Each rejection writes a Trace line first.
			HandoverParseResult result;
			if ( messageBytes == null )
			{
				Trace . WriteLine ( $"NdefMessageBuilder - Parsing as LAW HandoverSelect" ) ;
				return null ;
			}
			else
			{
				Trace . WriteLine (
						$"NdefMessageBuilder - Parsing as LAW HandoverSelect: " +
						$"{BitConverter.ToString ( messageBytes )}" ) ;
			}
			NdefMessage message ;
			try
			{
				message = NdefLibrary . Ndef . NdefMessage . FromByteArray (
						messageBytes ) ;
			}
			catch ( Exception e )
			{
				Trace . WriteLine ( e ) ;
				return null ;
			}
			if ( message == null )
			{
				Trace . WriteLine ( $"NdefMessageBuilder - Failed to get NdefMessage" ) ;
				return null ;
			}
			// Only exactly three records are accepted, so the two-record NFC Forum example built
			// below is rejected here.
			if ( message . Count != 3 )
			{
				Trace . WriteLine ( $"NdefMessageBuilder - expected 3 records, " +
						$"got {message . Count} instead" ) ;
				return null ;
			}
			// The first record is matched by specialized record class. The second and third are
			// matched by comparing their raw type bytes with UTF-8 strings.
			if ( message [ 0 ] . CheckSpecializedType ( false ) !=
					typeof ( NdefHandoverSelectRecord ) )
			{
				Trace . WriteLine ( $"NdefMessageBuilder - data[0] was a " +
						$"{BitConverter.ToString ( message [ 0 ] . Type )}" ) ;
				return null ;
			}
			if ( ! Encoding . UTF8 . GetBytes ( "application/vnd.bluetooth.le.oob" ) .
					SequenceEqual ( message [ 1 ] . Type ) )
			{
				Trace . WriteLine ( $"NdefMessageBuilder - data[1] was a " +
						$"{BitConverter.ToString ( message [ 1 ] . Type )}" ) ;
				return null ;
			}
			if ( ! Encoding . UTF8 . GetBytes ( "iso.org:18013:deviceengagement" ) .
					SequenceEqual ( message [ 2 ] . Type ) )
			{
				Trace . WriteLine ( $"NdefMessageBuilder - data[2] was a " +
						$"{BitConverter.ToString ( message [ 2 ] . Type )}" ) ;
				return null ;
			}
			// Index 20 is the last byte read below, so anything shorter than 21 bytes would make
			// First() throw.
			if ( message [ 1 ] . Payload == null || message [ 1 ] . Payload . Length < 21 )
			{
				Trace . WriteLine ( $"NdefMessageBuilder - data[1] payload too short" ) ;
				return null ;
			}
			// Takes the 16 bytes at offsets 2 to 17; bytes 0, 1, 18 and 19 are not read.
			byte [] uuidBytes = message [ 1 ] . Payload . Skip ( 2 ) . Take ( 16 ) .
				ToArray () ;
			byte uuidOptions = message [ 1 ] . Payload . Skip ( 20 ) . Take ( 1 )
				. First () ;
			var bleUuid = new byte [ 16 ] ;
			Array . Copy ( uuidBytes , bleUuid , bleUuid . Length ) ;
			// The UUID is stored in reverse byte order; for example, bytes 00 01 … 0F become 0F 0E
			// … 00.
			bleUuid = bleUuid . Reverse () . ToArray () ;
			var bleOpts = new BleOptions () ;
			// 0x00 enables only the peripheral server mode and 0x01 only the central client mode.
			// 0x03 enables both, with both fields set to the same array. Any other value leaves
			// both modes off, and the result is still returned.
			if ( uuidOptions == 0x00 || uuidOptions == 0x03 )
			{
				bleOpts . PeripheralServerUuid = bleUuid ;
				bleOpts . SupportsPeripheralServerMode = true ;
			}
			if ( uuidOptions == 0x01 || uuidOptions == 0x03 )
			{
				bleOpts . CentralClientUuid = bleUuid ;
				bleOpts . SupportsCentralClientMode = true ;
			}
			result = new HandoverParseResult ()
			{
				DeviceEngagementBytes = message [ 2 ] . Payload ,
				BleOption = bleOpts
			} ;
			return result ;
		}
		/// <summary>
		/// Parses NDEF messages which should confirm to this most simple form defined byt ISO 18013-5
		/// <see href="https://www.iso.org/standard/69084.html">ISO 18013-5 Seureity Mechanicsm</see>
		/// Section 8.2.2.3.1
		///</summary>
		public static byte [] BuildIsoStaticHandoverSelectMessage ( BleOptions bleOptions ,
				byte [] deviceEngagementBytes )
		{
			// Builds three records in the positions the parser checks: the handover select, then
			// the BLE carrier data, then the device engagement. The alternative carrier's data
			// reference "0" and auxiliary reference "mdoc" are the same strings passed to the BLE
			// and engagement record constructors.
			var handoverRec = new NdefHandoverSelectRecord () ;
			handoverRec . HandoverVersion = new NdefHandoverVersion { Version = 0x15 } ;
			var alternativeRecord =
				new NdefHandoverAlternativeCarrierRecord () ;
			alternativeRecord . CarrierPowerState =
				NdefHandoverAlternativeCarrierRecord . CarrierPowerStates . Active ;
			alternativeRecord . CarrierDataReference = Encoding . UTF8 . GetBytes ( "0" ) ;
			alternativeRecord . AddAuxiliaryDataReference ( Encoding
					. UTF8 . GetBytes ( "mdoc" ) ) ;
			handoverRec . AddHandoverAlternativeCarrierRecord ( alternativeRecord ) ;
			var bleRecord = new NdefBleCarrierDataRecord ( "0" ) ;
			// bleOptions is passed as given; deviceEngagementBytes is handed to the third record
			// unchanged.
			bleRecord . AddBleGenericAccessProfilePayload ( bleOptions ) ;
			var t2 = new NdefDeviceEngagementRecord ( "mdoc" ) ;
			t2 . SetDeviceEngagementPayload ( deviceEngagementBytes ) ;
			var msg = new NdefMessage () ;
			msg . Add ( handoverRec ) ;
			msg . Add ( bleRecord ) ;
			msg . Add ( t2 ) ;
			return msg . ToByteArray () ;
		}
		/// <summary>
		/// Builds the one example from ISO 18013-5 as a test
		/// page 60 of 1.0 DS
		/// </summary>
		public static byte [] BuildExampleIsoStaticHandoverSelectMessage ()
		{
			// Assembles a fixed message by hand: the same handover select as the builder above,
			// plus two raw NdefRecords with fixed ids, types and payloads. It returns the
			// serialized bytes.
			var handoverRec = new NdefHandoverSelectRecord () ;
			handoverRec . HandoverVersion = new NdefHandoverVersion { Version = 0x15 } ;
			var alternativeRecord =
				new NdefHandoverAlternativeCarrierRecord () ;
			alternativeRecord . CarrierPowerState =
				NdefHandoverAlternativeCarrierRecord . CarrierPowerStates . Active ;
			alternativeRecord . CarrierDataReference = Encoding . UTF8 . GetBytes ( "0" ) ;
			alternativeRecord . AddAuxiliaryDataReference ( new byte [] { 0x6D , 0x64 , 0x6F , 0x63 } ) ; // "mdoc"
			handoverRec . AddHandoverAlternativeCarrierRecord ( alternativeRecord ) ;
			var bleCarrierTag =
				new NdefLibrary . Ndef . NdefRecord
				{
					Id = Encoding . UTF8 . GetBytes ( "0" ) ,
					Type = new byte [] { 0x61 , 0x70 , 0x70 , 0x6C , 0x69 , 0x63 , 0x61 , 0x74 , 0x69 ,
						0x6F , 0x6E , 0x2F , 0x76 , 0x6E , 0x64 , 0x2E , 0x62 , 0x6C , 0x75 , 0x65 ,
						0x74 , 0x6F , 0x6F , 0x74 , 0x68 , 0x2E , 0x6C , 0x65 , 0x2E , 0x6F , 0x6F ,
						0x62 } , // application/vnd.bluetooth.le.oob
					TypeNameFormat = NdefRecord . TypeNameFormatType . Mime ,
					Payload = new byte []
					{
						0x08 ,
						0x1B ,
						0x28 ,
						0x12 , 0x8B , 0x37 ,
						0x28 , 0x28 ,
						0x01 , 0x02 ,
						0x1C , 0x01
					} ,
				} ;
			var t2 = new NdefLibrary . Ndef . NdefRecord
			{
				Id = new byte [] { 0x6D , 0x64 , 0x6F , 0x63 } ,
				Type = new byte [] { 0x69 , 0x73 , 0x6F , 0x2E , 0x6F , 0x72 , 0x67 , 0x3A , 0x31 ,
					0x38 , 0x30 , 0x31 , 0x33 , 0x3A , 0x64 , 0x65 , 0x76 , 0x69 , 0x63 , 0x65 ,
					0x65 , 0x6E , 0x67 , 0x61 , 0x67 , 0x65 , 0x6D , 0x65 , 0x6E , 0x74 } ,
				//  iso.org:18013:deviceengagement
				TypeNameFormat = NdefRecord . TypeNameFormatType . ExternalRtd ,
				Payload = new byte []
					{
						0xA2 , 0x00 , 0x63 , 0x31 , 0x2E , 0x30 , 0x01 , 0x82 , 0x01 , 0xD8 , 0x18 , 0x58 , 0x4B , 0xA4 , 0x01 , 0x02 , 0x20 , 0x01 , 0x21 ,
						0x58 , 0x20 , 0x5A , 0x88 , 0xD1 , 0x82 , 0xBC , 0xE5 , 0xF4 , 0x2E , 0xFA , 0x59 , 0x94 , 0x3F , 0x33 ,
						0x35 , 0x9D , 0x2E , 0x8A , 0x96 , 0x8F , 0xF2 , 0x89 , 0xD9 , 0x3E , 0x5F , 0xA4 , 0x44 , 0xB6 , 0x24 ,
						0x34 , 0x31 , 0x67 , 0xFE , 0x22 , 0x58 , 0x20 , 0xB1 , 0x6E , 0x8C , 0xF8 , 0x58 , 0xDD , 0xC7 , 0x69 ,
						0x04 , 0x07 , 0xBA , 0x61 , 0xD4 , 0xC3 , 0x38 , 0x23 , 0x7A , 0x8C , 0xFC , 0xF3 , 0xDE , 0x6A , 0xA6 ,
						0x72 , 0xFC , 0x60 , 0xA5 , 0x57 , 0xAA , 0x32 , 0xFC , 0x67
					}
			} ;
			// Records are added in the order the parser expects.
			var msg = new NdefMessage () ;
			msg . Add ( handoverRec ) ;
			msg . Add ( bleCarrierTag ) ;
			msg . Add ( t2 ) ;
			var msgBytes = msg . ToByteArray () ;
			var expectedHex =
				"91020f487315d10209616301013001046d646f631a200c016170706c69636174696f6e2f766e642e626c7565746f6f74682e6c652e6f6f6230081b28128b37282801021c015c1e580469736f2e6f72673a31383031333a646576696365656e676167656d656e746d646f63a20063312e30018201d818584ba4010220012158205a88d182bce5f42efa59943f33359d2e8a968ff289d93e5fa444b624343167fe225820b16e8cf858ddc7690407ba61d4c338237a8cfcf3de6aa672fc60a557aa32fc67" ;
			var msgAsHex = BitConverter . ToString ( msgBytes ) . Replace ( "-" , "" ) ;
			_ = msgAsHex . Equals ( expectedHex , StringComparison . CurrentCultureIgnoreCase ) ;
			return msgBytes ;
		}
		/// <summary>
		/// Builds the one example used by NFC Forum for testing. Ver 3, section 4.3.2
		/// </summary>
		public static byte [] BuildExampleNfcForumStaticHandoverSelectMessage ()
		{
			// Produces a two-record message with a Bluetooth secure simple pairing record, so it
			// is not in the three-record form that ParseIsoStaticHandoverSelectMessage accepts.
			var handoverRec = new NdefHandoverSelectRecord () { HandoverVersion = new
				NdefHandoverVersion { Version = 0x13 } } ;
			var alternativeRecord =
				new NdefHandoverAlternativeCarrierRecord ()
				{
					CarrierPowerState =
						NdefHandoverAlternativeCarrierRecord . CarrierPowerStates . Unknown ,
					CarrierDataReference = Encoding . UTF8 . GetBytes ( "0" )
				} ;
			handoverRec . AddHandoverAlternativeCarrierRecord ( alternativeRecord ) ;
			var btRecord =
				new NdefBtSecureSimplePairingRecord ()
				{
					BtDeviceAddressString = "01:bf:88:80:07:03" ,
					CompleteLocalName = "DeviceName" ,
					Id = Encoding . UTF8 . GetBytes ( "0" )
				} ;
			var deviceClass = new NdefBtSecureSimplePairingRecord . BtClassOfDevice () ;
			deviceClass . SetMajorServiceClassFromEnum ( NdefBtSecureSimplePairingRecord . BtClassOfDevice .
					MajorServiceClassTypes . Rendering ) ;
			deviceClass . SetMajorDeviceClassFromEnum ( NdefBtSecureSimplePairingRecord . BtClassOfDevice .
					MajorDeviceClassTypes . Imaging ) ;
			deviceClass . SetMinorDeviceClassFromEnum ( new
					List < NdefBtSecureSimplePairingRecord . BtClassOfDevice . MinorDeviceClassList > { NdefBtSecureSimplePairingRecord . BtClassOfDevice . MinorDeviceClassList . ImagingPrinter } , 1 , true ) ;
			btRecord . ClassOfDevice = deviceClass ;
			NdefBtSecureSimplePairingRecord . BtServiceClasses btSc = new
				NdefBtSecureSimplePairingRecord . BtServiceClasses () ;
			btSc . DataType = NdefBtSecureSimplePairingRecord . OobDataTypes . CompleteList16BitServiceClassUuids ;
			// Each service class is given as a two-byte array, in list order.
			btSc . ServiceClasses = new List < byte [] >
			{
				new byte [] { 0x18 , 0x11 } ,
				new byte [] { 0x23 , 0x11 }
			} ;
			btRecord . ServiceClasses = btSc ;
			var msg = new NdefMessage () ;
			msg . Add ( handoverRec ) ;
			msg . Add ( btRecord ) ;
			var msgBytes = msg . ToByteArray () ;
			return msgBytes ;
		}
		/// <summary>
		/// Returned by ParseIsoStaticHandoverSelectMessage: the BLE modes from the carrier record
		/// and the device engagement record's payload as is.
		/// </summary>
		public class HandoverParseResult
		{
			public BleOptions BleOption;
			public byte [] DeviceEngagementBytes;
		}
	}
}
namespace Common . Iso18013 . Ndef . Helpers
{
	public static class ArrayHelpers
	{

		/// <summary>
		/// Copies before reversing, so the caller's array is left unchanged; for example, {1,2,3}
		/// returns {3,2,1}.
		/// </summary>
		public static byte [] ReverseByteArray ( byte [] bytes )
		{
			byte [] buildBytes = new byte [ bytes . Length ] ;
			Array . Copy ( bytes , buildBytes , buildBytes . Length ) ;
			return buildBytes . Reverse () . ToArray () ;
		}
	}
	public static class NdefHelpers
	{
		/// <summary>
		/// Reads two characters at every even offset as one base-16 byte, in either case; for
		/// example, "0A1b" gives {0x0A, 0x1B}. An odd-length string makes the last Substring call
		/// throw.
		/// </summary>
		public static byte [] HexStringToByteArray ( string
				hex )
		{
			return Enumerable . Range ( 0 , hex . Length )
				. Where ( x => x % 2 == 0 )
				. Select ( x => Convert . ToByte ( hex . Substring ( x , 2 ) , 16 ) )
				. ToArray () ;
		}
		/// <summary>
		/// Allocates the summed length once, then copies each array in order; for example, {1,2}
		/// and {3} give {1,2,3}. A null element throws.
		/// </summary>
		public static byte [] Combine ( byte [] [] arrays )
		{
			byte [] ret = new byte [ arrays . Sum ( a => a . Length ) ] ;
			int offset = 0 ;
			foreach ( byte [] data in arrays )
			{
				Buffer . BlockCopy ( data , 0 , ret , offset , data . Length ) ;
				offset += data . Length ;
			}
			return ret ;
		}
		/// <summary>
		/// Copies a 16-byte UUID, swapping the byte order of its first three fields.
		/// </summary>
		public static byte [] CopyAndSwapUuidEndianness ( byte [] uuidBytes )
		{
			// For input bytes 00 through 0F this returns 03 02 01 00 05 04 07 06 followed by 08
			// through 0F unchanged. Input shorter than 16 bytes throws on indexing or in
			// Array.Copy.
			if ( uuidBytes == null )
			{
				throw new ArgumentNullException ( "uuidBytes" ) ;
			}
			byte [] littleEndianBytes = new byte [ 16 ] ;
			littleEndianBytes [ 0 ] = uuidBytes [ 3 ] ;
			littleEndianBytes [ 1 ] = uuidBytes [ 2 ] ;
			littleEndianBytes [ 2 ] = uuidBytes [ 1 ] ;
			littleEndianBytes [ 3 ] = uuidBytes [ 0 ] ;
			littleEndianBytes [ 4 ] = uuidBytes [ 5 ] ;
			littleEndianBytes [ 5 ] = uuidBytes [ 4 ] ;
			littleEndianBytes [ 6 ] = uuidBytes [ 7 ] ;
			littleEndianBytes [ 7 ] = uuidBytes [ 6 ] ;
			Array . Copy ( uuidBytes , 8 , littleEndianBytes , 8 , 8 ) ;
			return littleEndianBytes ;
		}
	}
}
