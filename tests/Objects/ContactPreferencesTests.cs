/*
 * Checks that the mail list lookup returns the contacts subscribed to the lists it is asked for.
 * Three contacts are stored, each subscribed to a different one of three lists, and the lookup is
 * asked first for one list and then for two.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// The users' e-mail contact preferences (User Preferences' newsletter, announcements and technical bulletins).
    /// </summary>
    public class ContactPreferencesTests
    {
        [Fact]
        public void MailListLookupFindsTheSubscribersOfEachList()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid ada = Guid.NewGuid(), bea = Guid.NewGuid(), cy = Guid.NewGuid();
                const string row = "INSERT INTO tblUserContactPreferences (ContactGUID, ReceiveNewsletter, ReceiveAnnouncements, ReceiveTechnicalBulletins) VALUES (@p0, @p1, @p2, @p3)";
                ObjectsDatabase.Exec(row, ada, 1, 0, 0);
                ObjectsDatabase.Exec(row, bea, 0, 1, 0);
                ObjectsDatabase.Exec(row, cy, 0, 0, 1);

                // Asking for the third list alone yields only the contact whose third flag is 1.
                // The fourth argument stays false in both lookups.
                Assert.Equal(new[] { cy }, UserContactPreferencesList.GetByMailListTypes(false, false, true, false).Select(p => p.ContactGuid).ToArray());
                // Asking for the first two lists yields the subscribers of either list. Both sides
                // are sorted because the test does not check the order of the lookup's results.
                Assert.Equal(new[] { ada, bea }.OrderBy(g => g), UserContactPreferencesList.GetByMailListTypes(true, true, false, false).Select(p => p.ContactGuid).OrderBy(g => g));
            });
        }
    }
}
