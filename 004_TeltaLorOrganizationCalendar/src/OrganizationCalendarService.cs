/*
 * Caches a facility's carts and patients and reads and writes patient appointments and their tasks
 * through the shared web API client. InitializeCachesAsync must finish before GetPatient can find
 * anyone, because the Patients cache supplies the names copied onto appointments returned by the
 * cart/facility list, create and update calls. Each request passes ModuleName plus an action name,
 * with ids in the query string and bodies serialized to JSON. Updating an appointment sends the
 * appointment first, then one delete, update or create request per task, in order.
 */
using TeltaLor.Client.Models;
using TeltaLor.OrganizationCalendar.Models.Domain;
using TeltaLor.OrganizationCalendar.Models.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using TeltaLor.Client;
using TeltaLor.Client.Common;

namespace TeltaLor.OrganizationCalendar
{
	public class OrganizationCalendarService : ApiServiceBase, IOrganizationCalendarService
	{
		/// <summary>
		/// Replaced by LoadCarts and LoadPatients; both stay null until InitializeCachesAsync has
		/// run.
		/// </summary>
		public List<Cart> Carts { get; private set; }
		public List<PatientSummary> Patients { get; private set; }

		/// <summary>
		/// Keeps the client used by every request; no server call happens here.
		/// </summary>
		public OrganizationCalendarService(ITeltaLorWebApiClient client)
		{
			_client = client;
		}

		/// <summary>
		/// Loads carts and then patients one after the other. The Calendar extension awaits this
		/// once, right after registering a new instance.
		/// </summary>
		public async Task InitializeCachesAsync()
		{
			await LoadCarts();
			await LoadPatients();
		}

		/// <summary>
		/// Returns null when the cache is null, empty, or has no entry whose ResidentId equals
		/// patientId. If two entries match, the first one wins.
		/// </summary>
		public PatientSummary GetPatient(Guid patientId)
		{
			return Patients != null && Patients.Count > 0
				? Patients.FirstOrDefault(p => p.ResidentId == patientId)
				: null;
		}

		/// <summary>
		/// Sends the patient id as the query-string id. Unlike the other overload, this one does
		/// not copy names from the cache.
		/// </summary>
		public async Task<List<PatientAppointmentTasks>> GetPatientAppointmentsAsync(Guid patientId)
		{
			var parameters = new TeltaLorWebApiClientHttpParms
				{ QuerystringParams = new Dictionary<string, string> { { "id", patientId.ToString() } } };
			var result = await _client.Get<List<PatientAppointmentTasks>>(ModuleName, "GetPatientAppointments",
				parameters);
			return result;
		}

		/// <summary>
		/// With no list, one request covers the client's FacilityId. With a list, one request per
		/// cart runs in turn and results are appended in cart order with no deduplication, so an
		/// empty list gives an empty result.
		/// </summary>
		public async Task<List<PatientAppointmentTasks>> GetPatientAppointmentsAsync(List<Cart> limitBy = null)
		{
			List<PatientAppointmentTasks> results = new List<PatientAppointmentTasks>();

			if (limitBy == null)
			{
				var parameters = new TeltaLorWebApiClientHttpParms
					{ QuerystringParams = new Dictionary<string, string> { { "id", _client.FacilityId.ToString() } } };
				var filteredResults = await _client
					.Get<List<PatientAppointmentTasks>>(ModuleName, "GetPatientAppointmentsByFacility", parameters);

				results.AddRange(filteredResults);
			}
			else
			{
				foreach (var cart in limitBy)
				{
					var parameters = new TeltaLorWebApiClientHttpParms
						{ QuerystringParams = new Dictionary<string, string> { { "id", cart.Id.ToString() } } };
					var filteredResults = await _client
						.Get<List<PatientAppointmentTasks>>(ModuleName, "GetPatientAppointmentsByCart", parameters);

					results.AddRange(filteredResults);
				}
			}

			// Seeded with a blank summary whose ResidentId is Guid.Empty, so the first row
			// triggers a lookup unless its PatientId is also empty.
			PatientSummary patient = new PatientSummary();
			results = results.Select(r =>
			{
				// Looks up again only when the patient id differs from the previous row: rows for
				// A, A, B cost two lookups. After a failed lookup, patient is null, the comparison
				// gives true, and the next row looks up again.
				if (patient?.ResidentId != r.PatientId)
				{
					patient = GetPatient(r.PatientId);
				}

				// Rows whose patient is not cached keep whatever name fields the server returned.
				if (patient != null)
				{
					r.FirstName = patient.FirstName;
					r.LastName = patient.LastName;
					r.NickName = patient.NickName;
				}

				return r;
			}).ToList();

			return results;
		}

		/// <summary>
		/// Builds the post body by hand, nested tasks included, posts it, then merges the response
		/// into a fresh PatientAppointmentTasks before adding the cached names.
		/// </summary>
		public async Task<PatientAppointmentTasks> CreatePatientAppointmentAsync(
			PatientAppointmentTasks patientAppointmentTasks)
		{
			var model = ConvertAppointmentDomainModelToPostModel(patientAppointmentTasks);
			var parameters = new TeltaLorWebApiClientHttpParms
				{ Payload = TeltaLor.Client.Common.CSJsonConvert.Serialize(model) };
			var appointment = await _client.Post<PatientAppointmentTasks>(ModuleName, "PostPatientAppointment", parameters);

			PatientAppointmentTasks newAppointment =
				ReflectionHelper.Merge(new PatientAppointmentTasks(), appointment);

			PatientSummary patient = GetPatient(newAppointment.PatientId);

			if (patient != null)
			{
				newAppointment.FirstName = patient.FirstName;
				newAppointment.LastName = patient.LastName;
				newAppointment.NickName = patient.NickName;
			}

			return newAppointment;
		}

		public async Task<PatientAppointmentTasks> UpdatePatientAppointmentAsync(
			PatientAppointmentTasks patientAppointmentTask)
		{
			// The put body leaves out tasks; they are handled one at a time after the appointment
			// itself is updated.
			var model = ReflectionHelper.Merge(new PatientAppointmentPutModel(), patientAppointmentTask);
			var parameters = new TeltaLorWebApiClientHttpParms
			{
				QuerystringParams = new Dictionary<string, string>
					{ { "id", patientAppointmentTask.Id.ToString() } },
				Payload = TeltaLor.Client.Common.CSJsonConvert.Serialize(model)
			};
			// The response is typed as PatientAppointment, which has no tasks, so the returned
			// task list is built only from the task call results.
			var task = await _client.Put<PatientAppointment>(ModuleName, "PutPatientAppointment", parameters);

			PatientAppointmentTasks updatedAppointment =
				ReflectionHelper.Merge(new PatientAppointmentTasks(), task);

			// Reset so the result holds the server's copy of each kept task, in the caller's
			// order.
			updatedAppointment.PatientTasks = new List<PatientTask>();

			// handle PatientTasks
			foreach (var patientTask in patientAppointmentTask.PatientTasks)
			{
				// Deleted tasks are dropped from the returned list; a task marked deleted with no
				// id is skipped.
				if (patientTask.Id.HasValue && patientTask.IsDeleted)
				{
					// Task requests are awaited one by one. If one throws, the earlier task
					// changes have already been sent and the method returns nothing.
					await DeletePatientTask(patientTask.Id.Value);
				}
				else if (patientTask.Id.HasValue)
				{
					// PUT/Update
					var patientTaskModel =
						ReflectionHelper.Merge(new PatientTaskPutModel(), patientTask as PatientTask);

					var updatedPatientTask = await UpdatePatientTask(patientTaskModel);

					updatedAppointment.PatientTasks.Add(updatedPatientTask);
				}
				else if (!patientTask.IsDeleted)
				{
					// POST/Create
					var patientTaskModel =
						ReflectionHelper.Merge(new PatientTaskPostModel(), patientTask as PatientTask);

					// A new task takes its patient and appointment ids from the updated
					// appointment, since PatientTask carries neither.
					patientTaskModel.PatientId = updatedAppointment.PatientId;
					patientTaskModel.PatientAppointmentId = updatedAppointment.Id;

					var newPatientTask = await CreatePatientTask(patientTaskModel);
					updatedAppointment.PatientTasks.Add(newPatientTask);
				}
			}

			PatientSummary patient = GetPatient(updatedAppointment.PatientId);

			if (patient != null)
			{
				updatedAppointment.FirstName = patient.FirstName;
				updatedAppointment.LastName = patient.LastName;
				updatedAppointment.NickName = patient.NickName;
			}

			return updatedAppointment;
		}

		/// <summary>
		/// Sends the appointment id as the query-string id; the string response is ignored.
		/// </summary>
		public async Task DeletePatientAppointmentAsync(Guid patientAppointmentId)
		{
			TeltaLorWebApiClientHttpParms parameters = new TeltaLorWebApiClientHttpParms
				{ QuerystringParams = new Dictionary<string, string> { { "id", patientAppointmentId.ToString() } } };
			string response = await _client.Delete<string>(ModuleName, "DeletePatientAppointment", parameters);
		}

		/// <summary>
		/// Display labels for appointment length. This class does not parse them into
		/// DurationMinutes.
		/// </summary>
		public List<string> PatientAppointmentDurationMinuteValues() =>
			new List<string>()
			{
				"15 minutes",
				"30 minutes",
				"45 minutes",
				"1 hours",
				"1.5 hours",
				"2 hours",
				"3 hours",
				"4 hours",
				"5 hours",
				"6 hours"
			};

		/// <summary>
		/// Display labels for task reminders, from 0 minutes up to 12 hours, followed by two
		/// entries marked after. This class does not turn them into ReminderMinutes.
		/// </summary>
		public List<string> PatientTaskReminderMinuteValues() =>
			new List<string>()
			{
				"0 minutes",
				"5 minutes",
				"10 minutes",
				"15 minutes",
				"30 minutes",
				"1 hour",
				"2 hours",
				"3 hours",
				"4 hours",
				"5 hours",
				"6 hours",
				"7 hours",
				"8 hours",
				"9 hours",
				"10 hours",
				"11 hours",
				"12 hours",
				"30 minutes after",
				"1 hour after"
			};

		#region Private Methods

		/// <summary>
		/// Overwrites the Carts cache with the server's list; the request carries no parameters.
		/// </summary>
		private async Task LoadCarts()
		{
			Carts = await _client.Get<List<Cart>>(ModuleName, "GetFacilityCarts", null);
		}

		/// <summary>
		/// Overwrites the Patients cache the same way; GetPatient and every name fill read from it.
		/// </summary>
		private async Task LoadPatients()
		{
			Patients = await _client.Get<List<PatientSummary>>(ModuleName, "GetFacilityPatients", null);
		}

		/// <summary>
		/// Posts one new task and returns the server's copy, which the update loop adds to its
		/// result.
		/// </summary>
		private async Task<PatientTask> CreatePatientTask(PatientTaskPostModel model)
		{
			var parameters = new TeltaLorWebApiClientHttpParms
				{ Payload = TeltaLor.Client.Common.CSJsonConvert.Serialize(model) };
			var task = await _client.Post<PatientTask>(ModuleName, "PostPatientTask", parameters);

			return task;
		}

		/// <summary>
		/// Sends the task id both in the query string and inside the serialized body.
		/// </summary>
		private async Task<PatientTask> UpdatePatientTask(PatientTaskPutModel model)
		{
			var parameters = new TeltaLorWebApiClientHttpParms
			{
				QuerystringParams = new Dictionary<string, string> { { "id", model.Id.ToString() } },
				Payload = TeltaLor.Client.Common.CSJsonConvert.Serialize(model)
			};

			var task = await _client.Put<PatientTask>(ModuleName, "PutPatientTask", parameters);

			return task;
		}

		/// <summary>
		/// Deletes one task by id and discards the response.
		/// </summary>
		private async Task DeletePatientTask(Guid patientTaskId)
		{
			var parameters = new TeltaLorWebApiClientHttpParms
				{ QuerystringParams = new Dictionary<string, string> { { "id", patientTaskId.ToString() } } };
			var task = await _client.Delete<PatientTask>(ModuleName, "DeletePatientTask", parameters);
		}

		/// <summary>
		/// Copies the appointment fields, and for each task only Name, Description, ReminderMinutes
		/// and ScheduledDateTime; task ids, completion data and IsDeleted are not sent on create.
		/// The task list must be non-null.
		/// </summary>
		private PatientAppointmentPostModel ConvertAppointmentDomainModelToPostModel(
			PatientAppointmentTasks patientAppointmentTasks)
		{
			var postModel = new PatientAppointmentPostModel
			{
				PatientId = patientAppointmentTasks.PatientId,
				Title = patientAppointmentTasks.Title,
				Location = patientAppointmentTasks.Location,
				ScheduledDateTime = patientAppointmentTasks.ScheduledDateTime,
				DurationMinutes = patientAppointmentTasks.DurationMinutes,
				Details = patientAppointmentTasks.Details,
				PreparationInstructions = patientAppointmentTasks.PreparationInstructions,
				PatientTasks = new List<PatientAppointmentTaskPostModel>()
			};

			foreach (var task in patientAppointmentTasks.PatientTasks)
			{
				var postTask = new PatientAppointmentTaskPostModel
				{
					Name = task.Name,
					Description = task.Description,
					ReminderMinutes = task.ReminderMinutes,
					ScheduledDateTime = task.ScheduledDateTime
				};

				postModel.PatientTasks.Add(postTask);
			}

			return postModel;
		}

		#endregion
	}
}
