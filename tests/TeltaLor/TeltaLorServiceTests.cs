using System;
using System.Linq;
using System.Threading.Tasks;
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
        static string Json(object value) => JsonConvert.SerializeObject(value);

        static Task<TeltaLorWebApiClient> Client() => TeltaLorWebApiClient.Create(new TeltaLorWebApiClientOptions
        {
            AuthorizationOptions = new TeltaLorWebApiClientAuthorizationOptions { FacilityId = Guid.NewGuid() }
        });

        [Fact]
        public async Task AResidentsContactsComeBackAsTheKindTheirCategoryNames()
        {
            Guid personal = Guid.NewGuid(), company = Guid.NewGuid(), careProvider = Guid.NewGuid(), resident = Guid.NewGuid();
            var lookups = Json(new { contactCategories = new[] {
                new { id = personal, name = "Personal" }, new { id = company, name = "Company" }, new { id = careProvider, name = "Care Provider" } } });
            var contacts = Json(new object[] {
                new { categoryId = personal, firstName = "Ann", relationship = "Daughter" },
                new { categoryId = careProvider, name = "Dr Lee", npi = "1234567890" } });

            using (new ApiListener((request, body) =>
                request == "GET /api/Contacts/GetContactsLookupTypes" ? lookups :
                request == $"GET /api/Contacts/GetPatientContacts?patientId={resident}" ? contacts : null))
            {
                var result = (await (await (await Client()).Contacts()).GetResidentsContacts(resident)).ToList();

                Assert.Equal("Daughter", Assert.IsType<PersonalContact>(result[0]).Relationship);
                Assert.Equal("1234567890", Assert.IsType<CareProviderContact>(result[1]).NPI);
            }
        }

        [Fact]
        public async Task ANewAppointmentIsPostedAndComesBackWithTheResidentsName()
        {
            Guid resident = Guid.NewGuid(), created = Guid.NewGuid();
            string posted = null;
            using (new ApiListener((request, body) =>
            {
                switch (request)
                {
                    case "GET /api/OrganizationCalendar/GetFacilityCarts": return "[]";
                    case "GET /api/OrganizationCalendar/GetFacilityPatients": return Json(new[] { new { residentId = resident, firstName = "Mary", lastName = "Hill" } });
                    case "POST /api/OrganizationCalendar/PostPatientAppointment":
                        posted = body;
                        return Json(new { id = created, patientId = resident, title = "Dentist", scheduledDateTime = "2024-05-02T09:30:00" });
                }
                return null;
            }))
            {
                var calendar = await (await Client()).Calendar();
                var appointment = await calendar.CreatePatientAppointmentAsync(new PatientAppointmentTasks
                {
                    PatientId = resident, Title = "Dentist", ScheduledDateTime = new LocalDateTime(2024, 5, 2, 9, 30),
                    PatientTasks = { new PatientTask { Name = "Bring the insurance card", ReminderMinutes = 30 } }
                });

                Assert.Contains("\"scheduledDateTime\":\"2024-05-02T09:30:00\"", posted);
                Assert.Contains("\"name\":\"Bring the insurance card\",", posted);
                Assert.Equal(created, appointment.Id);
                Assert.Equal(new LocalDateTime(2024, 5, 2, 9, 30), appointment.ScheduledDateTime);
                Assert.Equal("Mary", appointment.FirstName);
            }
        }
    }
}
