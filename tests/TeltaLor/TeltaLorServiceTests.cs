using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly.Contacts;
using ContactPhone = DortaRex.GalsaNex.Objects.ReadOnly.Contacts.ContactPhone;
using GalsaNex.CSMIntegration.Poviders.Contacts;
using GalsaNex.Tests.Main;
using GalsaNex.Tests.Objects;
using Newtonsoft.Json;
using NodaTime;
using TeltaLor.Client;
using TeltaLor.Client.Models;
using TeltaLor.Contacts.Extensions;
using TeltaLor.Contacts.Models.ViewModels;
using TeltaLor.OrganizationCalendar.Extensions;
using TeltaLor.OrganizationCalendar.Models.ViewModels;
using Xunit;

namespace GalsaNex.Tests.TeltaLor
{
    public class TeltaLorServiceTests
    {
        static readonly Guid Ada = new Guid("6d5c4b3a-2f1e-4d0c-9b8a-7f6e5d4c3b02");
        static readonly Guid Personal = Guid.NewGuid(), Company = Guid.NewGuid(), CareProvider = Guid.NewGuid();

        /// <summary>
        /// The TeltaLor web API stand-in over a data folder of its own holding these files (name, content), the
        /// contact categories in its lookups; the clients are pointed at it through TELTALOR_API_URL.
        /// </summary>
        static TeltaLorServer.TeltaLorServer StandIn(params (string File, object Data)[] files)
        {
            string dir = Path.Combine(Path.GetTempPath(), "teltalor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var lookups = new { contactCategories = new[] { new { id = Personal, name = "Personal" }, new { id = Company, name = "Company" },
                new { id = CareProvider, name = "Care Provider" } } };
            foreach (var (file, data) in files.Prepend(("lookups", lookups)))
                File.WriteAllText(Path.Combine(dir, file + ".json"), JsonConvert.SerializeObject(data));
            var server = new TeltaLorServer.TeltaLorServer(dir);
            Environment.SetEnvironmentVariable("TELTALOR_API_URL", server.Url);
            return server;
        }

        static Task<TeltaLorWebApiClient> Client(string ssoToken = "token") => TeltaLorWebApiClient.Create(new TeltaLorWebApiClientOptions
        {
            AuthorizationOptions = new TeltaLorWebApiClientAuthorizationOptions { FacilityId = Guid.NewGuid(), SSOToken = ssoToken }
        });

        [Fact]
        public async Task AResidentsContactsComeBackAsTheKindTheirCategoryNames()
        {
            Guid resident = Guid.NewGuid();
            var contacts = new object[] {
                new { id = Guid.NewGuid(), categoryId = Personal, firstName = "Ann", references = new[] { new { referenceId = resident, relationshipType = "Daughter" } } },
                new { id = Guid.NewGuid(), categoryId = CareProvider, name = "Dr Lee", npi = "1234567890", references = new[] { new { referenceId = resident } } },
                new { id = Guid.NewGuid(), categoryId = Personal, firstName = "Bob", references = new[] { new { referenceId = Guid.NewGuid() } } } };

            using (StandIn(("contacts", contacts)))
            {
                var result = (await (await (await Client()).Contacts()).GetResidentsContacts(resident)).ToList();

                Assert.Equal(2, result.Count);
                Assert.Equal("Daughter", Assert.IsType<PersonalContact>(result[0]).Relationship);
                Assert.Equal("1234567890", Assert.IsType<CareProviderContact>(result[1]).NPI);
                await Assert.ThrowsAnyAsync<Exception>(() => Client(null));
            }
        }

        /// <summary>
        /// A resident's contacts read through one facility's client, then a contact opened through another's whose contact
        /// categories have ids of their own: it comes back as its kind (the first categories were left in the process's
        /// shared JSON settings, and it came back as none).
        /// </summary>
        [Fact]
        public async Task AContactOpensThroughAnotherFacilityAfterAResidentsContactsWereRead()
        {
            Guid resident = Guid.NewGuid(), id = Guid.NewGuid(), personal = Guid.NewGuid();
            using (StandIn(("contacts", new[] { new { id, categoryId = Personal, firstName = "Ann", references = new[] { new { referenceId = resident } } } })))
                Assert.Single(await (await (await Client()).Contacts()).GetResidentsContacts(resident));

            var lookups = new { contactCategories = new[] { new { id = personal, name = "Personal" }, new { id = Guid.NewGuid(), name = "Company" },
                new { id = Guid.NewGuid(), name = "Care Provider" } } };
            using (StandIn(("lookups", lookups), ("contacts", new[] { new { id, categoryId = personal, firstName = "Ann", references = new[] { new { referenceId = resident } } } })))
                Assert.Equal("Ann", (await (await (await Client()).Contacts()).GetContact<PersonalContact>(id, resident))?.FirstName);
        }

        [Fact]
        public async Task ANewAppointmentIsPostedAndComesBackWithTheResidentsName()
        {
            Guid resident = Guid.NewGuid(), cart = Guid.NewGuid();
            using (StandIn(("patients", new[] { new { residentId = resident, firstName = "Mary", lastName = "Hill", cartGuid = cart } })))
            {
                var calendar = await (await Client()).Calendar();
                var appointment = await calendar.CreatePatientAppointmentAsync(new PatientAppointmentTasks
                {
                    PatientId = resident, Title = "Dentist", ScheduledDateTime = new LocalDateTime(2024, 5, 2, 9, 30),
                    PatientTasks = { new PatientTask { Name = "Bring the insurance card", ReminderMinutes = 30 } }
                });
                var listed = (await calendar.GetPatientAppointmentsAsync(new List<Cart> { new Cart { Id = cart } })).Single();

                Assert.Equal(new LocalDateTime(2024, 5, 2, 9, 30), appointment.ScheduledDateTime);
                Assert.Equal("Mary", appointment.FirstName);
                Assert.Equal(appointment.Id, listed.Id);
                Assert.Equal("Mary", listed.FirstName);
                Assert.Equal("Bring the insurance card", listed.PatientTasks.Single().Name);
            }
        }

        /// <summary>
        /// The nurse adds a personal contact of Ada through 008, as the resident's contacts (006 PatientContactsControl)
        /// save a new one, against the stand-in, and it comes back when she opens it.
        /// </summary>
        [Fact]
        public void AResidentsNewContactIsAddedAndReadBackThrough008()
        {
            using (StandIn())
                Assert.Equal("Ann Hill Daughter True 5550100", ProgramStartTests.InProgram<Runner>(runner => runner.AddAndOpen()));
        }

        /// <summary>
        /// A contact with two numbers of one kind given as text (two mobile phones), opened through 008: the information its
        /// form shows as unrecognized holds both under the kind (reading it failed on the second, its key taken).
        /// </summary>
        [Fact]
        public void AContactsTwoPhonesOfOneKindAreBothInItsUnrecognizedInformation()
        {
            Guid id = Guid.NewGuid();
            var contacts = new[] { new { id, categoryId = Personal, firstName = "Ann", lastName = "Hill", name = "Ann Hill",
                references = new[] { new { referenceId = Ada, relationshipType = "Daughter" } },
                phones = new[] { new { phoneType = "Mobile", phoneText = "555-0100 days" }, new { phoneType = "Mobile", phoneText = "555-0101 evenings" } } } };
            using (StandIn(("contacts", contacts)))
                Assert.Equal("Mobile Phone: 555-0100 days, 555-0101 evenings", ProgramStartTests.InProgram<Runner>(runner => runner.Unrecognized(id)));
        }

        /// <summary>
        /// In the Demo environment 008 reads the resident's contacts from the program's own database.
        /// </summary>
        [Fact]
        public void TheDemoEnvironmentReadsAResidentsContactFromTheProgramsDatabase()
        {
            Assert.Equal("Ann Hill,Dr Lee: Ann Hill Daughter; Dr Lee True; Dr Lee", ProgramStartTests.InProgram<Runner>(runner => runner.ListAndOpen(),
                config => config.Replace("</configSections>", "</configSections><appSettings><add key='TeltaLorApiEnvironment' value='Demo' /></appSettings>")));
        }

        /// <summary>
        /// In the Demo environment a contact that is not on file (removed meanwhile) opens as none, not as an error.
        /// </summary>
        [Fact]
        public void TheDemoEnvironmentOpensAContactNotOnFileAsNone()
        {
            Assert.Equal("none", ProgramStartTests.InProgram<Runner>(runner => runner.OpenMissing(),
                config => config.Replace("</configSections>", "</configSections><appSettings><add key='TeltaLorApiEnvironment' value='Demo' /></appSettings>")));
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>A contact that is not on file, opened through 008.</summary>
            public string OpenMissing()
            {
                return SignedIn(() => ContactsProvider.GetPersonalContact(Guid.NewGuid(), Ada)?.DisplayName ?? "none");
            }

            public string AddAndOpen()
            {
                return SignedIn(() =>
                {
                    var added = ContactsProvider.CreatePersonalContact(new ContactNS { FirstName = "Ann", LastName = "Hill", DisplayName = "Ann Hill",
                        Relationship = "Daughter", IsPrimary = true, Phones = new List<ContactPhone> { new ContactPhone { Phone = "5550100", IsPrimary = true } } }, Ada);
                    var opened = ContactsProvider.GetPersonalContact(added.Id.Value, Ada);
                    return opened.DisplayName + " " + opened.Relationship + " " + opened.IsPrimary + " " + opened.Phones.Single().Phone;
                });
            }

            /// <summary>The contact opened through 008: the information its form shows as unrecognized.</summary>
            public string Unrecognized(Guid id)
            {
                return SignedIn(() => string.Join("; ", ContactsProvider.GetPersonalContact(id, Ada).UnrecognizedInformation.Select(i => i.Key + ": " + i.Value)));
            }

            /// <summary>The resident's contact list, as the contacts control fetches it, and her contact opened through 008.</summary>
            public string ListAndOpen()
            {
                return SignedIn(() =>
                {
                    // Her daughter, and her primary physician, a care provider (opened as not primary: 008 mapped no primary flag from her contact row).
                    Guid contact = Guid.NewGuid(), doctor = Guid.NewGuid();
                    foreach (var (id, category, kind, type, name, relation) in new[] { (contact, Personal, 2, "Family", "Ann Hill", "Daughter"),
                        (doctor, CareProvider, 3, "Physician", "Dr Lee", (string)null) })
                    {
                        Guid typeId = Guid.NewGuid();
                        ObjectsDatabase.Exec("INSERT INTO ContactCategory (ID, Name, CategoryType) VALUES (@p0, @p1, @p2)", category, type, kind);
                        ObjectsDatabase.Exec("INSERT INTO ContactType (ID, ContactCategoryId, Name) VALUES (@p0, @p1, @p2)", typeId, category, type);
                        ObjectsDatabase.Exec("INSERT INTO Contact (Id, OrganizationId, ContactTypeId, DisplayName, IsActive, IsShared, UnrecognizedInfoWarn, IsDeleted) " +
                            "VALUES (@p0, '3a8d5e21-6c4b-4f0a-9b7e-5c2d1e0f4a02', @p1, @p2, 1, 0, 0, 0)", id, typeId, name);
                        ObjectsDatabase.Exec("INSERT INTO ContactReference (Id, ContactId, ReferenceId, ReferenceType, RelationshipType, IsPrimary, IsDeleted) " +
                            "VALUES (@p0, @p1, @p2, 'Patient', @p3, 1, 0)", Guid.NewGuid(), id, Ada, relation);
                    }
                    // Dr Lee is another resident's physician too: opened without a resident (facility list, merge) she is one contact.
                    ObjectsDatabase.Exec("INSERT INTO ContactReference (Id, ContactId, ReferenceId, ReferenceType, IsPrimary, IsDeleted) " +
                        "VALUES (@p0, @p1, @p2, 'Patient', 0, 0)", Guid.NewGuid(), doctor, Guid.NewGuid());
                    var listed = string.Join(",", DortaRex.GalsaNex.Controls.Util.DataCache.GetPatientContacts(Ada).Select(c => c.DisplayName));
                    var opened = ContactsProvider.GetPersonalContact(contact, Ada);
                    var care = ContactsProvider.GetCareProviderContact(doctor, Ada);
                    return listed + ": " + opened.DisplayName + " " + opened.Relationship + "; " + care.DisplayName + " " + care.IsPrimary
                        + "; " + ContactsProvider.GetCareProviderContact(doctor).DisplayName;
                });
            }

            /// <summary>The nurse signs in, and her session is logged as the main window logs it.</summary>
            private static string SignedIn(Func<string> job)
            {
                IPrincipal outside = Thread.CurrentPrincipal;
                // Signed out first: a sign-in over a user's principal left on the thread keeps it on that thread only.
                Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(""), new string[0]);
                try
                {
                    UserPrincipal.Login("nurse", "Nurse#2024", null, null, 20, true);
                    DortaRex.GalsaNex.Objects.LogClientSessionCommand.Log();
                    return job();
                }
                catch (Exception ex)
                {
                    // exceptions of other assemblies do not all cross application domains
                    throw new InvalidOperationException(ex.ToString());
                }
                finally
                {
                    Thread.CurrentPrincipal = outside;
                }
            }
        }
    }
}
