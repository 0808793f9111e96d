// Stand-in for the TeltaLor web API that 003's ContactService and 004's OrganizationCalendarService call through
// TeltaLor.Client (and 008 through them): the sign-in, the Contacts module and the OrganizationCalendar module,
// JSON over HTTP on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TeltaLorServer
{
    /// <summary>
    /// Serves the data of a folder: lookups.json (the contact lookup lists, as GetContactsLookupTypes answers them),
    /// contacts.json, patients.json and carts.json (the facility's residents and carts, as the calendar lists them) and
    /// appointments.json; what is posted, put or deleted is kept in those files. A contact keeps its links to residents in
    /// "references" (the resident's id, relationship, primary flag and duties). A client signs in with its facility and a
    /// sign-on token (POST api/Account/SignIn) and sends the access token it gets as a bearer token: a request without a
    /// known one, or a sign-in without a token, is answered 401.
    /// </summary>
    public sealed class TeltaLorServer : IDisposable
    {
        static readonly string[] Kinds = { "Personal", "Company", "CareProvider" };
        static readonly string[] ReferenceFields = { "id", "patientId", "relationship", "isPrimary", "isPrimaryCareProvider", "duties" };

        readonly HttpListener _listener = new HttpListener();
        readonly string _folder;
        readonly HashSet<string> _sessions = new HashSet<string>();
        readonly Dictionary<string, Func<NameValueCollection, JToken, JToken>> _actions = new Dictionary<string, Func<NameValueCollection, JToken, JToken>>();

        /// <param name="port">0 takes a free port.</param>
        public TeltaLorServer(string dataFolder, int port = 0)
        {
            _folder = dataFolder;
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = "http://127.0.0.1:" + port + "/";
            AddContactActions();
            AddCalendarActions();
            _listener.Prefixes.Add(Url);
            _listener.Start();
            _listener.BeginGetContext(Answer, null);
        }

        public string Url { get; }

        /// <summary>Usage: TeltaLorServer &lt;data folder&gt; [port, 5080 when absent]; runs until it is stopped.</summary>
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: TeltaLorServer <data folder> [port]");
                Environment.Exit(2);
            }
            using (var server = new TeltaLorServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 5080))
            {
                Console.WriteLine("TeltaLor web API stand-in on " + server.Url + ", data in " + Path.GetFullPath(args[0]));
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Answer(IAsyncResult ar)
        {
            HttpListenerContext context;
            try { context = _listener.EndGetContext(ar); }
            catch (Exception) { return; }
            _listener.BeginGetContext(Answer, null);

            int status = 200;
            string reply;
            try
            {
                var request = context.Request;
                JToken body = Parse(new StreamReader(request.InputStream).ReadToEnd());
                string path = request.Url.AbsolutePath.Trim('/');
                lock (_actions)
                {
                    if (path == "api/Account/SignIn")
                        reply = SignIn(body).ToString(Formatting.None);
                    else if (!_sessions.Contains((request.Headers["Authorization"] ?? "").Replace("Bearer ", "")))
                        throw new ApiError(401, "Unauthorized: sign in first");
                    else if (_actions.TryGetValue(request.HttpMethod + " " + path.Replace("api/", ""), out var action))
                        reply = action(request.QueryString, body)?.ToString(Formatting.None) ?? "";
                    else
                        throw new ApiError(404, "No action " + request.HttpMethod + " " + path);
                }
            }
            catch (Exception ex)
            {
                status = (ex as ApiError)?.Status ?? 500;
                reply = ex.Message;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private JObject SignIn(JToken model)
        {
            if (string.IsNullOrEmpty((string)(model as JObject)?["ssoToken"]) || !Guid.TryParse((string)model["facilityId"], out Guid facility) || facility == Guid.Empty)
                throw new ApiError(401, "Unauthorized: a sign-on token and a facility are needed");
            string token = Guid.NewGuid().ToString("N");
            _sessions.Add(token);
            return new JObject { ["accessToken"] = token };
        }

        #region Contacts

        private void AddContactActions()
        {
            _actions["GET Contacts/GetContactsLookupTypes"] = (q, b) => Lookups();
            _actions["GET Contacts/GetAllContacts"] = (q, b) => Views(c => true);
            _actions["GET Contacts/GetCompanies"] = (q, b) => Views(c => Same(c["categoryId"], CategoryId("Company")));
            _actions["GET Contacts/GetCareProviders"] = (q, b) => Views(c => Same(c["categoryId"], CategoryId("CareProvider")));
            _actions["GET Contacts/GetPhysicians"] = (q, b) => Views(c => Name(Lookups()["contactTypes"], c["contactTypeId"]) == "Physician");
            _actions["GET Contacts/GetPatientContacts"] = (q, b) => Views(c => Reference(c, q["patientId"]) != null, q["patientId"]);
            _actions["POST Contacts/GetSelectorContacts"] = (q, b) => Views(c =>
            {
                bool linked = Reference(c, (string)b["referenceId"]) != null;
                return (b["categories"]?.Any(id => Same(id, (string)c["categoryId"])) == true
                        || (bool)b["includePersonalContacts"] && Same(b["personalCategoryId"], (string)c["categoryId"]))
                    && (!(bool)b["restrictToReference"] || linked) && (!(bool)b["excludeExistingReferences"] || !linked);
            }, (string)b["referenceId"]);
            _actions["POST Contacts/CheckPossibleDuplicateContact"] = (q, b) => Live(Load("contacts")).Any(c => Key(c) == Key((JObject)b));
            _actions["GET Contacts/GetDuplicateContacts"] = (q, b) =>
            {
                string key = Key(Find(Load("contacts"), q["id"]));
                return Views(c => Key(c) == key && !Same(c["id"], q["id"]));
            };
            _actions["GET Contacts/GetDuplicateContactGroups"] = (q, b) => new JArray(Live(Load("contacts")).GroupBy(Key).Where(g => g.Count() > 1)
                .Select(g => { var view = View(g.First(), null); view["count"] = g.Count(); return view; }));
            _actions["POST Contacts/MergeContacts"] = (q, b) => Merge((JObject)b["newContact"], b["oldContactIds"].Select(id => (string)id).ToList());
            _actions["POST Contacts/GetResidentsByContact"] = (q, b) => ResidentsOf(((string)b["contactIds"]).Split(','));
            _actions["DELETE Contacts/DeleteContact"] = (q, b) => Change(q["id"], (contacts, c) => c["isDeleted"] = true);
            _actions["PUT Contacts/ConvertCareProviderContactToShared"] = (q, b) => Change(q["id"], (contacts, c) => c["isShared"] = true);
            _actions["PUT Contacts/AttachCareProviderToCompany"] = (q, b) => Change(q["id"], (contacts, c) =>
                ((JArray)(c["parentContacts"] = c["parentContacts"] as JArray ?? new JArray())).Add(new JObject
                    { ["id"] = NewId(), ["parentContactId"] = q["companyId"], ["childContactId"] = q["id"] }));
            _actions["PUT Contacts/DetachCareProviderFromCompany"] = (q, b) => Change(q["id"], (contacts, c) =>
                (c["parentContacts"] as JArray)?.Where(p => Same(p["parentContactId"], q["companyId"])).ToList().ForEach(p => p.Remove()));
            foreach (string kind in Kinds)
            {
                _actions["GET Contacts/Get" + kind + "Contact"] = (q, b) => View(Find(Load("contacts"), q["id"]), q["patientId"]);
                _actions["POST Contacts/Create" + kind + "Contact"] = (q, b) =>
                {
                    var contacts = Load("contacts");
                    var contact = new JObject { ["id"] = NewId(), ["categoryId"] = CategoryId(kind), ["isActive"] = true,
                        ["isShared"] = kind != "Personal" && b["patientId"]?.Type != JTokenType.String, ["isDeleted"] = false, ["references"] = new JArray() };
                    contacts.Add(contact);
                    Fill(contacts, contact, (JObject)b);
                    Save("contacts", contacts);
                    return View(contact, (string)b["patientId"]);
                };
                _actions["PUT Contacts/Update" + kind + "Contact"] = (q, b) => Change(q["id"], (contacts, c) => Fill(contacts, c, (JObject)b), (string)b["patientId"]);
                _actions["PUT Contacts/Activate" + kind] = (q, b) => Change(q["id"], (contacts, c) => c["isActive"] = true);
                _actions["PUT Contacts/Deactivate" + kind] = (q, b) => Change(q["id"], (contacts, c) => c["isActive"] = false);
                _actions["PUT Contacts/Link" + kind + "ContactToResident"] = (q, b) => Change(q["id"], (contacts, c) => Link(c, q["patientId"]));
                _actions["PUT Contacts/Unlink" + kind + "ContactFromResident"] = (q, b) => Change(q["id"], (contacts, c) => Reference(c, q["patientId"])?.Remove());
                _actions["PUT Contacts/Set" + kind + "ContactAsPrimary"] = (q, b) => Change(q["id"], (contacts, c) => SetPrimary(contacts, c, q["patientId"], true));
                _actions["DELETE Contacts/Set" + kind + "ContactAsPrimary"] = (q, b) => Change(q["id"], (contacts, c) => SetPrimary(contacts, c, q["patientId"], false));
            }
        }

        /// <summary>
        /// Copies a post or put model onto the contact: its own fields (parts marked deleted dropped, new parts given an
        /// id), and, for a resident, the link to her with its relationship, duties and primary flag.
        /// </summary>
        private void Fill(JArray contacts, JObject contact, JObject model)
        {
            foreach (var field in model.Properties().Where(p => !ReferenceFields.Contains(p.Name)))
                contact[field.Name] = Kept(field.Value);
            string patientId = (string)model["patientId"];
            if (patientId == null)
                return;
            JObject reference = Link(contact, patientId);
            if (model["relationship"] != null)
                reference["relationshipType"] = model["relationship"];
            if (model["duties"] is JArray duties)
                reference["duties"] = new JArray(Kept(duties).Select(d =>
                {
                    d["contactReferenceId"] = reference["id"];
                    d["name"] = Name(Lookups()["duties"], d["contactDutyId"]);
                    return d;
                }));
            var primary = model["isPrimary"] ?? model["isPrimaryCareProvider"];
            if (primary?.Type == JTokenType.Boolean)
                SetPrimary(contacts, contact, patientId, (bool)primary);
        }

        private static JObject Link(JObject contact, string patientId)
        {
            var references = (JArray)contact["references"];
            var reference = Reference(contact, patientId);
            if (reference == null)
                references.Add(reference = new JObject { ["id"] = NewId(), ["contactId"] = contact["id"], ["referenceId"] = patientId,
                    ["referenceType"] = "Patient", ["isPrimary"] = false, ["isActive"] = true, ["duties"] = new JArray() });
            return reference;
        }

        private static JObject Reference(JObject contact, string patientId)
        {
            return contact["references"]?.OfType<JObject>().FirstOrDefault(r => Same(r["referenceId"], patientId));
        }

        /// <summary>A resident has one primary contact of each category: setting one unsets the others.</summary>
        private static void SetPrimary(JArray contacts, JObject contact, string patientId, bool primary)
        {
            if (primary)
                foreach (var other in contacts.OfType<JObject>().Where(c => Same(c["categoryId"], (string)contact["categoryId"])))
                    if (Reference(other, patientId) is JObject r) r["isPrimary"] = false;
            Link(contact, patientId)["isPrimary"] = primary;
        }

        /// <summary>
        /// The new contact takes the merged contacts' place: their links to residents move to it and they are deleted.
        /// </summary>
        private JObject Merge(JObject model, List<string> oldIds)
        {
            var contacts = Load("contacts");
            var contact = contacts.OfType<JObject>().FirstOrDefault(c => Same(c["id"], (string)model["id"]));
            if (contact == null)
                contacts.Add(contact = new JObject { ["id"] = NewId(), ["isDeleted"] = false, ["references"] = new JArray() });
            foreach (string field in new[] { "firstName", "lastName", "notes", "npi", "dea", "isShared", "isActive", "contactTypeId", "primaryContactId" })
                contact[field] = model[field];
            contact["name"] = model["displayName"];
            contact["categoryId"] = model["contactCategoryId"];
            foreach (string list in new[] { "phones", "specialties", "parentContacts" })
                contact[list] = Kept(model[list] ?? new JArray());
            contact["address"] = model["addresses"]?.FirstOrDefault(a => Same(a["id"], (string)model["primaryAddressId"]));
            contact["billingAddress"] = model["addresses"]?.FirstOrDefault(a => Same(a["id"], (string)model["billingAddressId"]));
            contact["email"] = model["emails"]?.FirstOrDefault(e => Same(e["id"], (string)model["primaryEmailId"]));
            foreach (var old in contacts.OfType<JObject>().Where(c => oldIds.Any(id => Same(c["id"], id)) && c != contact))
            {
                foreach (var reference in old["references"].OfType<JObject>().Where(r => Reference(contact, (string)r["referenceId"]) == null).ToList())
                {
                    reference["contactId"] = contact["id"];
                    ((JArray)contact["references"]).Add(reference.DeepClone());
                }
                old["isDeleted"] = true;
            }
            Save("contacts", contacts);
            return View(contact, null);
        }

        private JArray ResidentsOf(string[] contactIds)
        {
            var patients = Load("patients");
            var carts = Load("carts");
            var careProvider = CategoryId("CareProvider");
            return new JArray(
                from c in Live(Load("contacts"))
                where contactIds.Any(id => Same(c["id"], id.Trim()))
                from r in c["references"]
                let p = patients.FirstOrDefault(x => Same(x["residentId"], (string)r["referenceId"]))
                select new JObject
                {
                    ["contactId"] = c["id"], ["patientGuid"] = r["referenceId"], ["firstName"] = p?["firstName"], ["lastName"] = p?["lastName"],
                    ["resident"] = p == null ? null : p["lastName"] + ", " + p["firstName"],
                    ["cart"] = carts.FirstOrDefault(k => Same(k["id"], (string)p?["cartGuid"]))?["name"],
                    ["relationShip"] = r["relationshipType"], ["isPCP"] = Same(c["categoryId"], careProvider) && (bool?)r["isPrimary"] == true, ["isPrescriber"] = false
                });
        }

        /// <summary>
        /// A contact as the client reads any of its kinds (personal, company, care provider, the full contact, the
        /// selector's): its own fields, the names of its category and type, and its link to the resident asked about.
        /// </summary>
        private JObject View(JObject contact, string patientId)
        {
            var view = (JObject)contact.DeepClone();
            var lookups = Lookups();
            view["displayName"] = contact["name"];
            view["contactCategoryId"] = contact["categoryId"];
            view["contactCategory"] = Name(lookups["contactCategories"], contact["categoryId"]);
            view["contactType"] = view["contactTypeName"] = Name(lookups["contactTypes"], contact["contactTypeId"]);
            view["addresses"] = new JArray(new[] { contact["address"], contact["billingAddress"] }.OfType<JObject>());
            view["emails"] = new JArray(new[] { contact["email"] }.OfType<JObject>());
            view["primaryAddressId"] = (contact["address"] as JObject)?["id"];
            view["billingAddressId"] = (contact["billingAddress"] as JObject)?["id"];
            view["primaryEmailId"] = (contact["email"] as JObject)?["id"];
            view["primaryPhoneId"] = (contact["phones"] as JArray)?.FirstOrDefault(p => (bool?)p["isPrimary"] == true)?["id"];
            var reference = Reference(contact, patientId);
            if (reference != null)
            {
                view["contactReference"] = reference.DeepClone();
                view["relationship"] = reference["relationshipType"];
                view["isPrimary"] = view["isPrimaryCareProvider"] = (bool?)reference["isPrimary"] == true;
                view["duties"] = reference["duties"];
                view["dutiesText"] = string.Join(", ", (reference["duties"] ?? new JArray()).Select(d => (string)d["name"]));
            }
            return view;
        }

        private JArray Views(Func<JObject, bool> which, string patientId = null)
        {
            return new JArray(Live(Load("contacts")).Where(which).Select(c => View(c, patientId)));
        }

        /// <summary>Runs a change on a stored contact and answers the contact as changed.</summary>
        private JObject Change(string id, Action<JArray, JObject> change, string patientId = null)
        {
            var contacts = Load("contacts");
            var contact = Find(contacts, id);
            change(contacts, contact);
            Save("contacts", contacts);
            return View(contact, patientId);
        }

        private JObject Lookups()
        {
            string file = Path.Combine(_folder, "lookups.json");
            return File.Exists(file) ? (JObject)Parse(File.ReadAllText(file)) : new JObject();
        }

        /// <summary>The category of a contact kind: its name without spaces, whatever its case ("Care Provider").</summary>
        private string CategoryId(string kind)
        {
            return (string)Lookups()["contactCategories"]?.FirstOrDefault(c => ((string)c["name"]).Replace(" ", "").Equals(kind, StringComparison.OrdinalIgnoreCase))?["id"]
                ?? throw new ApiError(400, "The lookups have no " + kind + " category");
        }

        /// <summary>Two contacts look alike when their first and last names (else their names) match, whatever the case.</summary>
        private static string Key(JObject contact)
        {
            string name = ((string)contact["firstName"] + " " + (string)contact["lastName"]).Trim();
            return (name.Length > 0 ? name : (string)(contact["name"] ?? contact["displayName"]) ?? "").Trim().ToLowerInvariant();
        }

        private static IEnumerable<JObject> Live(JArray contacts)
        {
            return contacts.OfType<JObject>().Where(c => (bool?)c["isDeleted"] != true);
        }

        private static JObject Find(JArray items, string id)
        {
            return items.OfType<JObject>().FirstOrDefault(c => Same(c["id"], id) && (bool?)c["isDeleted"] != true)
                ?? throw new ApiError(404, "Not found: " + id);
        }

        #endregion

        #region OrganizationCalendar

        private void AddCalendarActions()
        {
            _actions["GET OrganizationCalendar/GetFacilityCarts"] = (q, b) => Load("carts");
            _actions["GET OrganizationCalendar/GetFacilityPatients"] = (q, b) => Load("patients");
            _actions["GET OrganizationCalendar/GetPatientAppointments"] = (q, b) => new JArray(Load("appointments").Where(a => Same(a["patientId"], q["id"])));
            _actions["GET OrganizationCalendar/GetPatientAppointmentsByCart"] = (q, b) => OnCarts(new[] { q["id"] });
            _actions["GET OrganizationCalendar/GetPatientAppointmentsByFacility"] = (q, b) =>
                OnCarts(Load("carts").Where(c => Same(c["organizationGuid"], q["id"])).Select(c => (string)c["id"]).ToArray());
            _actions["POST OrganizationCalendar/PostPatientAppointment"] = (q, b) => ChangeAppointments(appointments =>
            {
                var appointment = (JObject)Kept(b);
                appointments.Add(appointment);
                return appointment;
            });
            _actions["PUT OrganizationCalendar/PutPatientAppointment"] = (q, b) => ChangeAppointments(appointments =>
                Copy((JObject)b, Find(appointments, q["id"])));
            _actions["DELETE OrganizationCalendar/DeletePatientAppointment"] = (q, b) => ChangeAppointments(appointments =>
            {
                Find(appointments, q["id"]).Remove();
                return "";
            });
            _actions["POST OrganizationCalendar/PostPatientTask"] = (q, b) => ChangeAppointments(appointments =>
            {
                var task = Copy((JObject)b, new JObject { ["id"] = NewId() });
                ((JArray)Find(appointments, (string)b["patientAppointmentId"])["patientTasks"]).Add(task);
                return task;
            });
            _actions["PUT OrganizationCalendar/PutPatientTask"] = (q, b) => ChangeAppointments(appointments => Copy((JObject)b, Task(appointments, q["id"])));
            _actions["DELETE OrganizationCalendar/DeletePatientTask"] = (q, b) => ChangeAppointments(appointments =>
            {
                var task = Task(appointments, q["id"]);
                task.Remove();
                return task;
            });
        }

        /// <summary>The appointments of the residents whose cart (or second cart) is one of these.</summary>
        private JArray OnCarts(string[] cartIds)
        {
            var residents = Load("patients").Where(p => cartIds.Any(c => Same(p["cartGuid"], c) || Same(p["altCartGuid"], c))).Select(p => (string)p["residentId"]).ToList();
            return new JArray(Load("appointments").Where(a => residents.Any(r => Same(a["patientId"], r))));
        }

        private JToken ChangeAppointments(Func<JArray, JToken> change)
        {
            var appointments = Load("appointments");
            var result = change(appointments);
            Save("appointments", appointments);
            return result;
        }

        private static JObject Task(JArray appointments, string id)
        {
            return appointments.SelectMany(a => a["patientTasks"]).OfType<JObject>().FirstOrDefault(t => Same(t["id"], id))
                ?? throw new ApiError(404, "Not found: " + id);
        }

        /// <summary>Copies a model's fields but its ids (its own, its resident's and its appointment's) onto the target.</summary>
        private static JObject Copy(JObject model, JObject target)
        {
            foreach (var field in model.Properties().Where(p => p.Name != "id" && p.Name != "patientId" && p.Name != "patientAppointmentId"))
                target[field.Name] = field.Value;
            return target;
        }

        #endregion

        #region Store

        private JArray Load(string name)
        {
            string file = Path.Combine(_folder, name + ".json");
            return File.Exists(file) ? (JArray)Parse(File.ReadAllText(file)) : new JArray();
        }

        private void Save(string name, JArray items)
        {
            File.WriteAllText(Path.Combine(_folder, name + ".json"), items.ToString());
        }

        /// <summary>Dates stay the text they were given (NodaTime's local date-times).</summary>
        private static JToken Parse(string json)
        {
            using (var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
                return json.Trim().Length == 0 ? JValue.CreateNull() : JToken.ReadFrom(reader);
        }

        /// <summary>A part as kept: without what is marked deleted, each object with an id (a new one where it has none).</summary>
        private static JToken Kept(JToken value)
        {
            if (value is JArray list)
                return new JArray(list.Select(Kept).Where(v => v.Type != JTokenType.Null));
            if (!(value is JObject part))
                return value;
            if ((bool?)part["isDeleted"] == true)
                return JValue.CreateNull();
            var kept = new JObject(part.Properties().Select(p => new JProperty(p.Name, Kept(p.Value))));
            if (kept["id"] == null || kept["id"].Type == JTokenType.Null)
                kept["id"] = NewId();
            return kept;
        }

        private static string Name(JToken list, JToken id)
        {
            return (string)list?.FirstOrDefault(item => Same(item["id"], (string)id))?["name"];
        }

        private static bool Same(JToken id, string other)
        {
            return id != null && other != null && Guid.TryParse((string)id, out Guid a) && Guid.TryParse(other, out Guid b) && a == b;
        }

        private static string NewId() => Guid.NewGuid().ToString();

        #endregion

        private sealed class ApiError : Exception
        {
            public ApiError(int status, string message) : base(message) { Status = status; }
            public int Status { get; }
        }
    }
}
