/*
 * Turns incoming link text into typed links and hands them to caller-supplied callbacks.
 * ProcessLink parses the text with IsValidUri, then tries IsDeepLink (custom schemes plus the
 * hosts in Hosts), otherwise IsDynamicLink (https). The match picks GetVYPDeepLink,
 * GetRemoteDeepLink or GetDynamicLink, each reading the query through GetUriParameters. A builder
 * returning null is logged instead of calling back. Only the fixed host list is held, so calls are
 * independent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GarviRex.Forms.Configuration;

namespace GarviRex.Forms.AppLinks
{

    public class AppLinkProcessor : IAppLinkProcessor
    {
        private const string VerifyYouPro = "verifyyoupro";
        private const string VerifyYouProRemote = "verifyyouremotelink";
        private const string Credential = "credential";

        /// <summary>
        /// Hosts that IsDeepLink accepts, tried in this order. The matched entry is returned rather
        /// than uri.Host, so ProcessLink can compare it with == against the lowercase constants
        /// above even when the link used other casing.
        /// </summary>
        private string[] Hosts = { VerifyYouPro, VerifyYouProRemote, Credential };
        
        /// <summary>
        /// Quick filter only: true for any non-empty text containing "garvirex" in any case. The URI
        /// is not parsed.
        /// </summary>
        public bool IsPotentialLink(string link)
        {
            if(string.IsNullOrEmpty(link))
            {
                return false;
            }
            if(!link.ToLower().Contains("garvirex"))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs synchronously and returns a completed task in every path. Unparsable text, a
        /// custom-scheme link with an unknown host, and an https link outside the accepted hosts
        /// are dropped without logging; only a recognised link whose builder returns null is
        /// logged. A null callback discards the built link. Example: an https link to /renew on an
        /// accepted host goes to GetDynamicLink and yields PageKey "renew".
        /// </summary>
        public Task ProcessLink(string link, Action<VerifyYouProDeepLink> deepLinkAction = null, Action<DynamicLink> dynamicLinkAction = null)
        {
            var (isValid, uri) = IsValidUri(link);
            if(!isValid)
            {
                return Task.CompletedTask;
            }

            var (isDeepLink, deepLinkHost) = IsDeepLink(uri);
            if(isDeepLink)
            {
                if (deepLinkHost == VerifyYouPro)
                {
                    var deepLink = GetVYPDeepLink(uri);
                   
                    if(deepLink != null)
                    {
                        deepLinkAction?.Invoke(deepLink);
                    }
                    else
                    {
                        LogDeepLinkError("VYP Deep Link Null", uri);
                    }
                }
                else if(deepLinkHost == VerifyYouProRemote)
                {
                    var dynamicLink = GetRemoteDeepLink(uri);
                    if(dynamicLink != null)
                    {
                        dynamicLinkAction?.Invoke(dynamicLink);
                    }
                    else
                    {
                        LogDeepLinkError("VYP Remote Dynamic Link Null", uri);
                    }
                }
                else if (deepLinkHost == Credential)
                {
                    var dynamicLink = GetDynamicLink(uri);
                    if (dynamicLink != null)
                    {
                        dynamicLinkAction?.Invoke(dynamicLink);
                    }
                    else
                    {
                        LogDeepLinkError("Credential Deep Link Null", uri);
                    }
                }
            }
            else if(IsDynamicLink(uri))
            {
                var dynamicLink = GetDynamicLink(uri);
                
                if(dynamicLink != null)
                {
                    dynamicLinkAction?.Invoke(dynamicLink);
                }
                else
                {
                    LogDeepLinkError("Dynamic Link Null", uri);
                }
            }
            
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns (false, null) for null or empty text, for text Uri.TryCreate cannot read as
        /// absolute, and for text that Uri would have to escape first, such as text with a raw
        /// space. On success the parsed Uri travels with the flag, so callers need not parse again.
        /// </summary>
        public (bool,Uri) IsValidUri(string link)
        {
            var invalid = (false, (Uri) null);
            
            if (string.IsNullOrEmpty(link))
            {
                return invalid;
            }
            
            if (!Uri.TryCreate(link, UriKind.Absolute, out var uri))
            {
                return invalid;
            }
            
            if(!uri.IsWellFormedOriginalString())
            {
                return invalid;
            }

            return (true, uri);
        }

        /// <summary>
        /// The scheme must equal one of the four listed values exactly, while the host is compared
        /// case-insensitively against Hosts. A custom-scheme link whose host is not in Hosts
        /// returns (false, empty string), which sends ProcessLink on to IsDynamicLink.
        /// </summary>
        public (bool,string) IsDeepLink(Uri uri)
        {
            var invalid = (false, string.Empty);

            var schemes = new List<string>
            {
                "com.torvevik.garvirex.dev",
                "com.torvevik.garvirex.qa",
                "com.torvevik.garvirex.stage",
                "garvirex"
            };

            if (!schemes.Contains(uri.Scheme))
            {
                return invalid;
            }

            foreach (var host in Hosts)
            {
                var matched = uri.Host.Equals(host, StringComparison.OrdinalIgnoreCase);
                if (matched)
                {
                    return (true, host);
                }
            }
            
            return invalid;
        }

        /// <summary>
        /// Needs both companyId, parsable as an int, and referenceNumber in the query; key lookup
        /// ignores case. A repeated key such as companyId=1&amp;companyId=2 arrives as "1,2", fails
        /// int.TryParse and gives null, while referenceNumber= with no value passes as an empty
        /// string.
        /// </summary>
        public VerifyYouProDeepLink GetVYPDeepLink(Uri uri)
        {
            var parameters = GetUriParameters(uri);

            if(parameters.ContainsKey("companyId"))
            {
                var companyId = parameters["companyId"];
                if (companyId != null && int.TryParse(companyId, out int intCompanyId))
                {
                    if(parameters.ContainsKey("referenceNumber"))
                    {
                        var referenceNumber = parameters["referenceNumber"];
                        if(referenceNumber != null)
                        {
                            var deepLink = new VerifyYouProDeepLink()
                            {
                                CompanydId = intCompanyId,
                                ReferenceNumber = referenceNumber
                            };
                            return deepLink;
                        }
                    }
                   
                    
                }
            }

            return null;
        
        }

        /// <summary>
        /// Only checks that a token key exists. The page key is the URI host, not its path, and the
        /// whole parameter dictionary, token included, is passed on.
        /// </summary>
        public DynamicLink GetRemoteDeepLink(Uri uri)
        {
            var parameters = GetUriParameters(uri);

            if(parameters.ContainsKey("token"))
            {
                var token = parameters["token"];
                if (token != null)
                {
                    var dynamicLink = new DynamicLink()
                    {
                        PageKey = uri.Host,
                        Parameters = parameters,
                    };
                    return dynamicLink;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Accepts only https with a host ending in "app.garvirex.example" in any case. It is a
        /// suffix test, so subdomains match too.
        /// </summary>
        public bool IsDynamicLink(Uri uri)
        {
            if (!uri.Scheme.Equals("https", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (!uri.Host.EndsWith("app.garvirex.example", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The page key is the path with leading slashes removed: /renew gives "renew" and /a/b
        /// gives "a/b". A bare host has the path "/", which trims to empty, so the result is null.
        /// Used for both credential deep links and https links.
        /// </summary>
        public DynamicLink GetDynamicLink(Uri uri)
        {
            var parameters = GetUriParameters(uri);
            
            if (!string.IsNullOrWhiteSpace(uri.AbsolutePath))
            {
                var pageKey = uri.AbsolutePath.TrimStart('/');
                if (!string.IsNullOrWhiteSpace(pageKey))
                {
                    var dynamicLink = new DynamicLink()
                    {
                        PageKey = pageKey,
                        Parameters = parameters,
                    };

                    return dynamicLink;
                }
            }
            
            return null;
        }

        /// <summary>
        /// Splits the query on &amp; and ; and each pair on =, dropping empty pieces. A value
        /// containing = is rejoined, a key with no value maps to "", and a repeated key keeps all
        /// its values joined by commas. Example: ?a=1&amp;b=x=y;a=2&amp;c gives a="1,2", b="x=y",
        /// c="". Values stay escaped as Uri.Query returns them, and lookups ignore case.
        /// </summary>
        public Dictionary<string,string> GetUriParameters(Uri uri)
        {
            var parameters = uri.Query.TrimStart('?')
                .Split(new[] { '&', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(parameter => parameter.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries))
                .GroupBy(parts => parts[0],
                    parts => parts.Length > 2
                        ? string.Join("=", parts, 1, parts.Length - 1)
                        : parts.Length > 1 ? parts[1] : "")
                .ToDictionary(grouping => grouping.Key,
                    grouping => string.Join(",", grouping),
                    StringComparer.InvariantCultureIgnoreCase);

            return parameters;
        }
        
        private static void LogDeepLinkError(string error, Uri uri)
        {
            App.Logger.LogError(error, new Dictionary<string, string>{{"uri", uri.AbsoluteUri}});
        }
    }
}
