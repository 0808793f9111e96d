namespace DortaRex.GalsaNex.Controls.Simple.Contacts
{
    /// <summary>
    /// What the contact editor (EditContactControl, EditContactFrm) is opened for: adding or
    /// viewing/editing one kind of contact, or a physician entered while offline.
    /// </summary>
    public enum ContactDialogMode
    {
        Undefined,
        AddPersonalContact,
        AddCompany,
        AddCareProvider,
        AddPhysician,
        ViewEditPersonalContact,
        ViewEditCompany,
        ViewEditCareProvider,
        ViewEditPhysician,
        OfflinePhysician
    }
}
