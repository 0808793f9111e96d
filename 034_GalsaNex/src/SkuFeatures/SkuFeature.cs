namespace GalsaNex.SkuFeatures
{
    /// <summary>
    /// Generalized List of program features that change in dependate on the client and the SuiteCare specific modules they have signed up for.
    /// </summary>
    public enum SkuFeature
    {
        /// <summary>
        /// Enables the adding/deleting/reporting of incidents such as falls or self-abuse and when
        /// combined with the facility administration security group will display as a menu item.
        /// </summary>
        Incidents = 0,
        /// <summary>
        /// Indicates that the client has signed up the documentation and assessment tool packages
        /// The features include care plans, care plan evaluations, carepla report and "assessment engine"
        /// </summary>
        CarePlan = 1,
        /// <summary>
        /// Enables the lead tracking module that allows tracking of leads and sales as well as display reports of leads.
        /// Users that have the top level security group to access the lead tracking can add leads. Each lead when created will 
        /// create a default task on the lead tracking security group and allows for the tracking of only those tasks service
        /// desk users.
        /// </summary>
        LeadsTracking = 2,
        /// <summary>
        /// Enables the recording and reporting of ADLs. ADLs can be a part of initial setup, on a schedule or PRN order.
        /// </summary>
        ADLs = 3,
        /// <summary>
        /// TeltaLor Manage has the ability to create custom forms. These forms can be configured to have security access,
        /// to have access outside of the orders otherwise available. Forms required different security rights and this
        /// feature allows adding that access to the normal orders.
        /// </summary>
        Forms = 4,
        /// <summary>
        /// Allows recording of behaviors as part of observations or treatments. Behaviors can be negative or positive and
        /// can be thresholds triggered by admin. The intent is to feed a behavioral reporting engine for assisting with
        /// behavioral intervention strategies.
        /// </summary>
        Behaviors = 5,
        /// <summary>
        /// Allows recording of wounds (integrates with bowel health). Adding or resolving a wound. This program is focused on
        /// facility stocked supplies but the intent is to have GalsaNex provide planning and molding of wound tracking based
        /// on options with custom stock items.
        /// </summary>
        Wounds = 6,
        /// <summary>
        /// Allows recording food and liquid intake and expelled body fluids services.
        /// </summary>
        IntakeOutput = 7,
        /// <summary>
        /// Chart notes provide a freeform method for recording observations. This feature can work with Observations that allow
        /// free form text recording. Regardless of if the Chart Note or Observations are used, accounts registered as using mobile
        /// devices may be restricted to use only Chart Notes and Observations RPN orders as observations are the only free form
        /// services available.
        /// </summary>
        ChartingNotes = 8,
        /// <summary>
        /// Labs contributes to a full assessment of the resident's current condition, providing valuable data about which patterns
        /// are accurately tracking relative to the situation.
        /// </summary>
        Labs = 9,
        /// <summary>
        /// Vitals contributes to a full assessment of the residents current condition providing valuable data about which patterns
        /// are accurately tracking relative to the situation.
        /// </summary>
        Vitals = 10,
        /// <summary>
        /// Calendar allows a management view for a monthly appointments and task calendar.
        /// </summary>
        Calendar = 11,
        /// <summary>
        /// Bowel Health is specialized observation tracking that also enables scanning of physical results and updating physical documents.
        /// </summary>
        BowelHealth = 12
    }
}
