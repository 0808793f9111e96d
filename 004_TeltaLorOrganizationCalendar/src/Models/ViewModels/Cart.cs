/*
 * A cart held in the service's Carts cache. Its Id is what filters appointments when listing by
 * cart.
 */
using System;

namespace TeltaLor.OrganizationCalendar.Models.ViewModels
{
	public class Cart
	{
		public Guid Id { get; set; }
		public Guid OrganizationGuid { get; set; }
		public string Group { get; set; }
		public string Name { get; set; }
		public bool IsDefault { get; set; }
	}
}
