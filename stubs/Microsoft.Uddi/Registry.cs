// Replacement for the Microsoft UDDI SDK (Microsoft.Uddi.dll): the UDDI v2 registry that the SDK's messages
// reach over SOAP, kept here in memory, one per process (the inquiry and publish URLs name one registry).
// Entities are stored and handed out as serialized copies, as over the wire; keys are generated UUIDs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Uddi.Api;
using Microsoft.Uddi.Authentication;
using Microsoft.Uddi.Binding;
using Microsoft.Uddi.Business;
using Microsoft.Uddi.Service;
using Microsoft.Uddi.ServiceType;

namespace Microsoft.Uddi
{
    /// <summary>
    /// Keeps businesses with their nested services and bindings, tModels, auth tokens and publisher
    /// assertions in static collections guarded by one lock, so the state lasts for the process and
    /// is shared by every caller. Message handlers resolve keys case-insensitively and throw
    /// UddiSoapException with UDDI error numbers where a server would return a SOAP fault. Find
    /// replies are built from matching, sorting and MaxRows paging here rather than by a remote
    /// registry.
    /// </summary>
    internal static class Registry
    {
        const string GeneralKeywords = "uuid:A035A07C-F362-44dd-8F95-E2B134BF43B4";
        static readonly object gate = new object();
        static readonly List<BusinessEntity> businesses = new List<BusinessEntity>();
        static readonly List<TModel> tModels = new List<TModel>();
        static readonly HashSet<string> hiddenTModels = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        static readonly List<(string Publisher, PublisherAssertion Assertion)> assertions = new List<(string, PublisherAssertion)>();

        internal static string OperatorName => Uri.TryCreate(Inquire.Url ?? Publish.Url, UriKind.Absolute, out Uri u) ? u.Host : "localhost";

        // ---- helpers ----
        static T Copy<T>(T o)
        {
            var s = new XmlSerializer(typeof(T)); var w = new StringWriter();
            s.Serialize(w, o);
            return (T)s.Deserialize(new StringReader(w.ToString()));
        }
        static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// Qualifier values are only ever looked up by name, so a misspelled or unsupported
        /// findQualifier is silently ignored, whereas a UDDI v2 registry rejects one with
        /// E_unsupported.
        /// </summary>
        static bool Has(FindQualifierCollection q, string v) => q != null && q.Any(x => x != null && Eq(x.Value, v));
        static bool Empty(StringCollection keys) => keys == null || keys.All(k => k == null);
        static UddiSoapException Fault(int errno, string code, string text) => new UddiSoapException(errno, code, text);
        static string NewKey() => Guid.NewGuid().ToString();
        static string FirstName(NameCollection n) => n?.FirstOrDefault(x => x != null)?.Text;

        static IEnumerable<BusinessService> Services() => businesses.SelectMany(b => b.BusinessServices).Where(s => s != null);
        static IEnumerable<BindingTemplate> Bindings() => Services().SelectMany(s => s.BindingTemplates).Where(t => t != null);
        static BusinessEntity BusinessOf(string key) => businesses.FirstOrDefault(b => Eq(b.BusinessKey, key)) ?? throw InvalidKey(key);
        static BusinessService ServiceOf(string key) => Services().FirstOrDefault(s => Eq(s.ServiceKey, key)) ?? throw InvalidKey(key);
        static BindingTemplate BindingOf(string key) => Bindings().FirstOrDefault(t => Eq(t.BindingKey, key)) ?? throw InvalidKey(key);
        static TModel TModelOf(string key) => tModels.FirstOrDefault(t => Eq(t.TModelKey, key)) ?? throw InvalidKey(key);
        static UddiSoapException InvalidKey(string key) => Fault(10210, "E_invalidKeyPassed", "The key '" + key + "' is not in the registry");
        static string OwnerOf(BusinessService s) => BusinessOf(s.BusinessKey).AuthorizedName;

        static string User(string authInfo)
        {
            if (authInfo != null && tokens.TryGetValue(authInfo, out string user)) return user;
            throw Fault(10120, "E_authTokenRequired", "A valid authentication token is required");
        }
        static void Own(string user, string owner, string key)
        {
            if (owner != user) throw Fault(10140, "E_userMismatch", "The entity '" + key + "' belongs to another publisher");
        }
        static DispositionReport Success()
        {
            var r = new DispositionReport();
            r.Results.Add(new Result { Errno = 0, ErrInfo = new ErrInfo { ErrCode = "E_success", Text = "" } });
            return r;
        }

        // ---- matching (UDDI v2: names match by prefix, case-insensitive unless qualified) ----
        static bool NameMatches(IEnumerable<string> names, IEnumerable<string> wanted, FindQualifierCollection q)
        {
            var w = wanted.Where(x => x != null).ToList();
            if (w.Count == 0) return true;
            var cmp = Has(q, "caseSensitiveMatch") ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            bool exact = Has(q, "exactNameMatch");
            return names.Any(n => n != null && w.Any(x => exact ? string.Equals(n, x, cmp) : n.StartsWith(x, cmp)));
        }
        static bool RefMatches(KeyedReference have, KeyedReference want) =>
            have != null && Eq(have.TModelKey, want.TModelKey) && have.KeyValue == want.KeyValue && (!Eq(want.TModelKey, GeneralKeywords) || have.KeyName == want.KeyName);
        static bool BagMatches(KeyedReferenceCollection have, KeyedReferenceCollection want, bool all)
        {
            var w = want?.Where(r => r != null).ToList();
            if (w == null || w.Count == 0) return true;
            Func<KeyedReference, bool> found = r => have.Any(h => RefMatches(h, r));
            return all ? w.All(found) : w.Any(found);
        }
        static bool TModelsMatch(BindingTemplate t, StringCollection keys, bool all)
        {
            if (Empty(keys)) return true;
            var have = t.TModelInstanceDetail?.TModelInstanceInfos?.Where(i => i != null).Select(i => i.TModelKey).ToList() ?? new List<string>();
            Func<string, bool> found = k => have.Any(h => Eq(h, k));
            var w = keys.Where(k => k != null);
            return all ? w.All(found) : w.Any(found);
        }
        /// <summary>Sorts by name (default) or registration date and cuts to MaxRows.</summary>
        static List<T> Page<T>(IEnumerable<T> items, Func<T, string> name, FindMessage m, out Truncated truncated)
        {
            var q = m.FindQualifiers; var list = items.ToList();
            if (Has(q, "sortByDateDesc")) list.Reverse();
            if (Has(q, "sortByNameDesc")) list = list.OrderByDescending(name, StringComparer.OrdinalIgnoreCase).ToList();
            else if (Has(q, "sortByNameAsc") || !(Has(q, "sortByDateAsc") || Has(q, "sortByDateDesc"))) list = list.OrderBy(name, StringComparer.OrdinalIgnoreCase).ToList();
            truncated = m.MaxRows > 0 && list.Count > m.MaxRows ? Truncated.True : Truncated.False;
            return truncated == Truncated.True ? list.Take(m.MaxRows).ToList() : list;
        }
        static ServiceInfo InfoOf(BusinessService s) => new ServiceInfo { ServiceKey = s.ServiceKey, BusinessKey = s.BusinessKey, Name = FirstName(s.Names) };
        static TModelInfo InfoOf(TModel t) => new TModelInfo { TModelKey = t.TModelKey, Name = t.Name };
        static BusinessInfo InfoOf(BusinessEntity b)
        {
            var i = new BusinessInfo { BusinessKey = b.BusinessKey, Name = FirstName(b.Names), Descriptions = Copy(b.Descriptions) };
            i.ServiceInfos.AddRange(b.BusinessServices.Where(s => s != null).Select(InfoOf));
            return i;
        }

        // ---- inquiry ----
        internal static BusinessList Find(FindBusiness m)
        {
            lock (gate)
            {
                var q = m.FindQualifiers; bool all = !Has(q, "orAllKeys");
                var hits = businesses.Where(b => NameMatches(b.Names.Select(n => n?.Text), (m.Names ?? new NameCollection()).Select(n => n?.Text), q)
                    && (m.DiscoveryUrls == null || !m.DiscoveryUrls.Any(u => u != null) || m.DiscoveryUrls.Any(u => u != null && b.DiscoveryUrls.Any(d => d?.Text == u.Text)))
                    && BagMatches(b.IdentifierBag, m.IdentifierBag, Has(q, "andAllKeys"))
                    && BagMatches(b.CategoryBag, m.CategoryBag, all)
                    && (Empty(m.TModelKeys) || b.BusinessServices.Where(s => s != null).SelectMany(s => s.BindingTemplates).Any(t => t != null && TModelsMatch(t, m.TModelKeys, all))));
                var r = new BusinessList();
                r.BusinessInfos.AddRange(Page(hits, b => FirstName(b.Names), m, out Truncated tr).Select(InfoOf));
                r.Truncated = tr;
                return r;
            }
        }
        internal static ServiceList Find(FindService m)
        {
            lock (gate)
            {
                bool byBusiness = !string.IsNullOrEmpty(m.BusinessKey);
                if (byBusiness) BusinessOf(m.BusinessKey);
                var q = m.FindQualifiers; bool all = !Has(q, "orAllKeys");
                var hits = Services().Where(s => (!byBusiness || Eq(s.BusinessKey, m.BusinessKey))
                    && NameMatches(s.Names.Select(n => n?.Text), (m.Names ?? new NameCollection()).Select(n => n?.Text), q)
                    && BagMatches(s.CategoryBag, m.CategoryBag, all)
                    && (Empty(m.TModelKeys) || s.BindingTemplates.Any(t => t != null && TModelsMatch(t, m.TModelKeys, all))));
                var r = new ServiceList();
                r.ServiceInfos.AddRange(Page(hits, s => FirstName(s.Names), m, out Truncated tr).Select(InfoOf));
                r.Truncated = tr;
                return r;
            }
        }
        internal static BindingDetail Find(FindBinding m)
        {
            lock (gate)
            {
                bool all = !Has(m.FindQualifiers, "orAllKeys");
                var hits = ServiceOf(m.ServiceKey).BindingTemplates.Where(t => t != null && TModelsMatch(t, m.TModelKeys, all));
                var r = new BindingDetail();
                r.BindingTemplates.AddRange(Page(hits, t => null, m, out Truncated tr).Select(Copy));
                r.Truncated = tr;
                return r;
            }
        }
        internal static TModelList Find(FindTModel m)
        {
            lock (gate)
            {
                var q = m.FindQualifiers;
                var hits = tModels.Where(t => !hiddenTModels.Contains(t.TModelKey) && NameMatches(new[] { t.Name }, new[] { m.Name }, q)
                    && BagMatches(t.CategoryBag, m.CategoryBag, !Has(q, "orAllKeys")) && BagMatches(t.IdentifierBag, m.IdentifierBag, Has(q, "andAllKeys")));
                var r = new TModelList();
                r.TModelInfos.AddRange(Page(hits, t => t.Name, m, out Truncated tr).Select(InfoOf));
                r.Truncated = tr;
                return r;
            }
        }
        /// <summary>Businesses joined to BusinessKey by a completed publisher assertion.</summary>
        internal static RelatedBusinessList Find(FindRelatedBusinesses m)
        {
            lock (gate)
            {
                BusinessOf(m.BusinessKey);
                var infos = new List<RelatedBusinessInfo>();
                foreach (var a in Completed().Where(a => m.KeyedReference == null || RefMatches(a.KeyedReference, m.KeyedReference)))
                {
                    bool from = Eq(a.FromKey, m.BusinessKey);
                    if (!from && !Eq(a.ToKey, m.BusinessKey)) continue;
                    var other = BusinessOf(from ? a.ToKey : a.FromKey);
                    var info = infos.FirstOrDefault(i => Eq(i.BusinessKey, other.BusinessKey));
                    if (info == null)
                        infos.Add(info = new RelatedBusinessInfo { BusinessKey = other.BusinessKey, Names = Copy(other.Names), Descriptions = Copy(other.Descriptions), SharedRelationships = new SharedRelationships[0] });
                    var dir = from ? DirectionType.toKey : DirectionType.fromKey;
                    var shared = info.SharedRelationships.FirstOrDefault(s => s.Direction == dir);
                    if (shared == null) info.SharedRelationships = info.SharedRelationships.Concat(new[] { shared = new SharedRelationships { Direction = dir } }).ToArray();
                    shared.KeyedReferencesSerialize.Add(Copy(a.KeyedReference));
                }
                var r = new RelatedBusinessList();
                r.RelatedBusinessInfos.AddRange(Page(infos, i => FirstName(i.Names), m, out Truncated tr));
                r.Truncated = tr;
                return r;
            }
        }

        internal static BusinessDetail Get(GetBusinessDetail m) { lock (gate) { var r = new BusinessDetail(); r.BusinessEntities.AddRange(m.BusinessKeys.Select(BusinessOf).ToList().Select(Copy)); return r; } }
        internal static ServiceDetail Get(GetServiceDetail m) { lock (gate) { var r = new ServiceDetail(); r.BusinessServices.AddRange(m.ServiceKeys.Select(ServiceOf).ToList().Select(Copy)); return r; } }
        internal static BindingDetail Get(GetBindingDetail m) { lock (gate) { var r = new BindingDetail(); r.BindingTemplates.AddRange(m.BindingKeys.Select(BindingOf).ToList().Select(Copy)); return r; } }
        internal static TModelDetail Get(GetTModelDetail m) { lock (gate) { var r = new TModelDetail(); r.TModels.AddRange(m.TModelKeys.Select(TModelOf).ToList().Select(Copy)); return r; } }
        internal static RegisteredInfo Get(GetRegisteredInfo m)
        {
            lock (gate)
            {
                string user = User(m.AuthInfo);
                var r = new RegisteredInfo();
                r.BusinessInfos.AddRange(businesses.Where(b => b.AuthorizedName == user).Select(InfoOf));
                r.TModelInfos.AddRange(tModels.Where(t => t.AuthorizedName == user && !hiddenTModels.Contains(t.TModelKey)).Select(InfoOf));
                return r;
            }
        }

        // ---- authentication (no password check: the stand-in registry trusts the publisher name) ----
        internal static AuthToken Login(string user)
        {
            if (string.IsNullOrEmpty(user)) throw Fault(10150, "E_unknownUser", "No user id given");
            string token = NewKey();
            // Tokens never expire here; one stays valid until discard_authToken removes it or the
            // process ends, while a UDDI registry may reject an old token with E_authTokenExpired.
            lock (gate) tokens[token] = user;
            return new AuthToken { AuthInfo = token };
        }
        internal static DispositionReport Logout(string authInfo) { lock (gate) { User(authInfo); tokens.Remove(authInfo); return Success(); } }

        // ---- publish: every key is checked before anything changes ----
        internal static BusinessDetail Save(SaveBusiness m)
        {
            lock (gate)
            {
                string user = User(m.AuthInfo);
                var saved = m.BusinessEntities.Select(Copy).ToList();
                foreach (var b in saved)
                {
                    if (!string.IsNullOrEmpty(b.BusinessKey)) Own(user, BusinessOf(b.BusinessKey).AuthorizedName, b.BusinessKey);
                    foreach (var s in b.BusinessServices.Where(s => s != null && !string.IsNullOrEmpty(s.ServiceKey))) Own(user, OwnerOf(ServiceOf(s.ServiceKey)), s.ServiceKey);
                }
                foreach (var b in saved)
                {
                    if (string.IsNullOrEmpty(b.BusinessKey)) b.BusinessKey = NewKey();
                    b.AuthorizedName = user; b.Operator = OperatorName;
                    foreach (var s in b.BusinessServices.Where(s => s != null)) Prepare(s, b.BusinessKey);
                    int at = businesses.FindIndex(x => Eq(x.BusinessKey, b.BusinessKey));
                    if (at >= 0) businesses[at] = b; else businesses.Add(b);
                    foreach (var o in businesses.Where(o => o != b))
                        o.BusinessServices.RemoveAll(x => x != null && b.BusinessServices.Any(s => s != null && Eq(s.ServiceKey, x.ServiceKey)));
                }
                var r = new BusinessDetail(); r.BusinessEntities.AddRange(saved.Select(Copy)); return r;
            }
        }
        static void Prepare(BusinessService s, string businessKey)
        {
            if (string.IsNullOrEmpty(s.ServiceKey)) s.ServiceKey = NewKey();
            s.BusinessKey = businessKey;
            foreach (var t in s.BindingTemplates.Where(t => t != null))
            {
                if (string.IsNullOrEmpty(t.BindingKey)) t.BindingKey = NewKey();
                t.ServiceKey = s.ServiceKey;
            }
        }
        /// <summary>Puts item under parent, replacing it in place there or moving it from another parent.</summary>
        static void Put<P, C>(IEnumerable<P> parents, P parent, Func<P, List<C>> children, C item, Func<C, string> key) where C : class
        {
            foreach (var p in parents.ToList())
            {
                var list = children(p); int i = list.FindIndex(x => x != null && Eq(key(x), key(item)));
                if (i < 0) continue;
                if (Equals(p, parent)) { list[i] = item; return; }
                list.RemoveAt(i);
            }
            children(parent).Add(item);
        }
        internal static ServiceDetail Save(SaveService m)
        {
            lock (gate)
            {
                string user = User(m.AuthInfo);
                var saved = m.BusinessServices.Select(Copy).ToList();
                foreach (var s in saved)
                {
                    Own(user, BusinessOf(s.BusinessKey).AuthorizedName, s.BusinessKey);
                    if (!string.IsNullOrEmpty(s.ServiceKey)) Own(user, OwnerOf(ServiceOf(s.ServiceKey)), s.ServiceKey);
                }
                foreach (var s in saved)
                {
                    Prepare(s, BusinessOf(s.BusinessKey).BusinessKey);
                    Put(businesses, BusinessOf(s.BusinessKey), b => b.BusinessServices, s, x => x.ServiceKey);
                }
                var r = new ServiceDetail(); r.BusinessServices.AddRange(saved.Select(Copy)); return r;
            }
        }
        internal static BindingDetail Save(SaveBinding m)
        {
            lock (gate)
            {
                string user = User(m.AuthInfo);
                var saved = m.BindingTemplates.Select(Copy).ToList();
                foreach (var t in saved)
                {
                    Own(user, OwnerOf(ServiceOf(t.ServiceKey)), t.ServiceKey);
                    if (!string.IsNullOrEmpty(t.BindingKey)) Own(user, OwnerOf(ServiceOf(BindingOf(t.BindingKey).ServiceKey)), t.BindingKey);
                }
                foreach (var t in saved)
                {
                    var s = ServiceOf(t.ServiceKey);
                    t.ServiceKey = s.ServiceKey;
                    if (string.IsNullOrEmpty(t.BindingKey)) t.BindingKey = NewKey();
                    Put(Services(), s, x => x.BindingTemplates, t, x => x.BindingKey);
                }
                var r = new BindingDetail(); r.BindingTemplates.AddRange(saved.Select(Copy)); return r;
            }
        }
        internal static TModelDetail Save(SaveTModel m)
        {
            lock (gate)
            {
                string user = User(m.AuthInfo);
                var saved = m.TModels.Select(Copy).ToList();
                foreach (var t in saved.Where(t => !string.IsNullOrEmpty(t.TModelKey))) Own(user, TModelOf(t.TModelKey).AuthorizedName, t.TModelKey);
                foreach (var t in saved)
                {
                    if (string.IsNullOrEmpty(t.TModelKey)) t.TModelKey = "uuid:" + NewKey();
                    t.AuthorizedName = user; t.Operator = OperatorName;
                    int at = tModels.FindIndex(x => Eq(x.TModelKey, t.TModelKey));
                    if (at >= 0) tModels[at] = t; else tModels.Add(t);
                    hiddenTModels.Remove(t.TModelKey);
                }
                var r = new TModelDetail(); r.TModels.AddRange(saved.Select(Copy)); return r;
            }
        }

        internal static DispositionReport Delete(DeleteBusiness m)
        {
            lock (gate)
            {
                string user = User(m.AuthInfo);
                var gone = m.BusinessKeys.Select(BusinessOf).ToList();
                foreach (var b in gone) Own(user, b.AuthorizedName, b.BusinessKey);
                foreach (var b in gone)
                {
                    businesses.Remove(b);
                    assertions.RemoveAll(a => Eq(a.Assertion.FromKey, b.BusinessKey) || Eq(a.Assertion.ToKey, b.BusinessKey));
                }
                return Success();
            }
        }
        internal static DispositionReport Delete(DeleteService m)
        {
            lock (gate)
            {
                string user = User(m.AuthInfo);
                var gone = m.ServiceKeys.Select(ServiceOf).ToList();
                foreach (var s in gone) Own(user, OwnerOf(s), s.ServiceKey);
                foreach (var s in gone) BusinessOf(s.BusinessKey).BusinessServices.Remove(s);
                return Success();
            }
        }
        internal static DispositionReport Delete(DeleteBinding m)
        {
            lock (gate)
            {
                string user = User(m.AuthInfo);
                var gone = m.BindingKeys.Select(BindingOf).ToList();
                foreach (var t in gone) Own(user, OwnerOf(ServiceOf(t.ServiceKey)), t.BindingKey);
                foreach (var t in gone) ServiceOf(t.ServiceKey).BindingTemplates.Remove(t);
                return Success();
            }
        }
        /// <summary>A deleted tModel is hidden from find_tModel but still answers get_tModelDetail.</summary>
        internal static DispositionReport Delete(DeleteTModel m)
        {
            lock (gate)
            {
                string user = User(m.AuthInfo);
                var gone = m.TModelKeys.Select(TModelOf).ToList();
                foreach (var t in gone) Own(user, t.AuthorizedName, t.TModelKey);
                foreach (var t in gone) hiddenTModels.Add(t.TModelKey);
                return Success();
            }
        }

        // ---- publisher assertions ----
        static bool Same(PublisherAssertion x, PublisherAssertion y) =>
            Eq(x.FromKey, y.FromKey) && Eq(x.ToKey, y.ToKey) && Eq(x.KeyedReference?.TModelKey, y.KeyedReference?.TModelKey)
            && x.KeyedReference?.KeyName == y.KeyedReference?.KeyName && x.KeyedReference?.KeyValue == y.KeyedReference?.KeyValue;
        static PublisherAssertion Checked(string user, PublisherAssertion a)
        {
            if (BusinessOf(a.FromKey).AuthorizedName != user && BusinessOf(a.ToKey).AuthorizedName != user)
                throw Fault(10140, "E_userMismatch", "Neither business of the assertion belongs to the publisher");
            return Copy(a);
        }
        /// <summary>Complete once the owners of both businesses have made the same assertion.</summary>
        static CompletionStatusType Status(PublisherAssertion a)
        {
            bool byFrom = assertions.Any(x => x.Publisher == BusinessOf(a.FromKey).AuthorizedName && Same(x.Assertion, a));
            bool byTo = assertions.Any(x => x.Publisher == BusinessOf(a.ToKey).AuthorizedName && Same(x.Assertion, a));
            return byFrom && byTo ? CompletionStatusType.complete : byFrom ? CompletionStatusType.toKeyIncomplete : CompletionStatusType.fromKeyIncomplete;
        }
        static List<PublisherAssertion> Distinct()
        {
            var list = new List<PublisherAssertion>();
            foreach (var a in assertions) if (!list.Any(x => Same(x, a.Assertion))) list.Add(a.Assertion);
            return list;
        }
        static IEnumerable<PublisherAssertion> Completed() => Distinct().Where(a => Status(a) == CompletionStatusType.complete);
        static PublisherAssertionDetail DetailOf(string user)
        {
            var r = new PublisherAssertionDetail { AuthorizedName = user };
            r.PublisherAssertions.AddRange(assertions.Where(a => a.Publisher == user).Select(a => Copy(a.Assertion)));
            return r;
        }

        internal static DispositionReport Assert(AddPublisherAssertions m)
        {
            lock (gate)
            {
                string user = User(m.AuthInfo);
                foreach (var a in m.PublisherAssertions.Select(a => Checked(user, a)).ToList())
                    if (!assertions.Any(x => x.Publisher == user && Same(x.Assertion, a))) assertions.Add((user, a));
                return Success();
            }
        }
        internal static PublisherAssertionDetail Assert(SetPublisherAssertions m)
        {
            lock (gate)
            {
                string user = User(m.AuthInfo);
                var set = m.PublisherAssertions.Select(a => Checked(user, a)).ToList();
                assertions.RemoveAll(x => x.Publisher == user);
                foreach (var a in set) if (!assertions.Any(x => x.Publisher == user && Same(x.Assertion, a))) assertions.Add((user, a));
                return DetailOf(user);
            }
        }
        internal static DispositionReport Assert(DeletePublisherAssertions m)
        {
            lock (gate)
            {
                string user = User(m.AuthInfo);
                var gone = m.PublisherAssertions.Select(a => assertions.FindIndex(x => x.Publisher == user && Same(x.Assertion, a))).ToList();
                if (gone.Contains(-1)) throw Fault(30000, "E_assertionNotFound", "The publisher has made no such assertion");
                foreach (var i in gone.Distinct().OrderByDescending(i => i)) assertions.RemoveAt(i);
                return Success();
            }
        }
        internal static PublisherAssertionDetail Assert(GetPublisherAssertions m) { lock (gate) return DetailOf(User(m.AuthInfo)); }
        internal static AssertionStatusReport Assert(GetAssertionStatusReport m)
        {
            lock (gate)
            {
                string user = User(m.AuthInfo);
                var r = new AssertionStatusReport();
                foreach (var a in Distinct())
                {
                    bool ownsFrom = BusinessOf(a.FromKey).AuthorizedName == user, ownsTo = BusinessOf(a.ToKey).AuthorizedName == user;
                    var status = Status(a);
                    if ((!ownsFrom && !ownsTo) || status != m.CompletionStatus) continue;
                    r.AssertionStatusItems.Add(new AssertionStatusItem
                    {
                        FromKey = a.FromKey, ToKey = a.ToKey, KeyedReference = Copy(a.KeyedReference), CompletionStatus = status,
                        KeysOwned = new KeysOwned { FromKey = ownsFrom ? a.FromKey : null, ToKey = ownsTo ? a.ToKey : null }
                    });
                }
                return r;
            }
        }
    }
}
