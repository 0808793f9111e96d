// The completion delegates and event arguments of NHWEB_Service's asynchronous calls, which the
// generated client names and no file held; in the form the web service client generator gives them.
using System;
using System.ComponentModel;

namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA.NHWeb {

    /// <summary>The outcome of an asynchronous NHWEB_Service call: its status, then its out values.</summary>
    public abstract class NHWebCompletedEventArgs : AsyncCompletedEventArgs {

        /// <summary>
        /// Boxed return slots of one call, in order. Slot 0 feeds Result and each later slot is one
        /// out value, so a subclass that reads slot 2 relies on the array holding at least three
        /// items.
        /// </summary>
        private readonly object[] results;

        /// <summary>
        /// The exception, cancelled flag and user state go to AsyncCompletedEventArgs, which later
        /// decides whether any slot may be read. The array reference is kept as passed, with no
        /// length check here.
        /// </summary>
        protected NHWebCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>
        /// Every subclass shares this long from slot 0. The cast is an unboxing, so it throws
        /// InvalidCastException unless the slot holds a boxed long, and it also throws when the
        /// call failed or was cancelled.
        /// </summary>
        public long Result { get { return (long)Value(0); } }

        /// <summary>
        /// Every typed getter in this file reads through here, so the error and cancel check runs
        /// before any slot is touched, whichever property a handler reads first.
        /// </summary>
        protected object Value(int index) {
            // Throws InvalidOperationException when the call was cancelled, or a
            // TargetInvocationException wrapping Error when it failed. Handlers should test Error
            // and Cancelled before reading any value.
            this.RaiseExceptionIfNecessary();
            // A null array makes this throw NullReferenceException and too short an array
            // IndexOutOfRangeException. Neither is caught, so the code reading the property
            // receives it.
            return this.results[index];
        }
    }

    /// <summary>
    /// Handler type for the completion of zenvoria_nhweb_api_version. A method with this signature
    /// receives the args class below, whose getters throw if the call failed.
    /// </summary>
    public delegate void zenvoria_nhweb_api_versionCompletedEventHandler(object sender, zenvoria_nhweb_api_versionCompletedEventArgs e);

    public class zenvoria_nhweb_api_versionCompletedEventArgs : NHWebCompletedEventArgs {

        /// <summary>
        /// The constructor is internal, so only code in this assembly can build these args; like
        /// every constructor below, it passes its values straight to the base.
        /// </summary>
        internal zenvoria_nhweb_api_versionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// The version text sits in slot 1, right after the long Result. A null slot comes back as
        /// null, because casting null to string is allowed.
        /// </summary>
        public string version { get { return (string)Value(1); } }
    }

    /// <summary>
    /// Handler type for the completion of zenvoria_login, carrying the session id the server
    /// returned.
    /// </summary>
    public delegate void zenvoria_loginCompletedEventHandler(object sender, zenvoria_loginCompletedEventArgs e);

    public class zenvoria_loginCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_loginCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// Read from slot 1 of the login results; like every getter here, it throws instead of
        /// returning when the login call ended in an error or was cancelled.
        /// </summary>
        public string sessionId { get { return (string)Value(1); } }
    }

    public delegate void zenvoria_logoutCompletedEventHandler(object sender, zenvoria_logoutCompletedEventArgs e);

    /// <summary>
    /// Only Result is exposed for logout. No getter reads beyond slot 0, so any further slots in
    /// the array go unread.
    /// </summary>
    public class zenvoria_logoutCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_logoutCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void zenvoria_get_userCompletedEventHandler(object sender, zenvoria_get_userCompletedEventArgs e);

    public class zenvoria_get_userCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_userCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// The user description comes from slot 1 as userDescType. This is a reference cast, so a
        /// slot holding another type throws InvalidCastException.
        /// </summary>
        public userDescType userDesc { get { return (userDescType)Value(1); } }
    }

    public delegate void zenvoria_get_nh_optionsCompletedEventHandler(object sender, zenvoria_get_nh_optionsCompletedEventArgs e);

    public class zenvoria_get_nh_optionsCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_nh_optionsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// Slot 1, cast to nhOptDescType, with the same error check as every other getter.
        /// </summary>
        public nhOptDescType nhOptDesc { get { return (nhOptDescType)Value(1); } }
    }

    public delegate void zenvoria_patient_searchCompletedEventHandler(object sender, zenvoria_patient_searchCompletedEventArgs e);

    /// <summary>
    /// Search results use two slots: a count in slot 1 and the matching array in slot 2. The other
    /// count-and-array classes below repeat this layout.
    /// </summary>
    public class zenvoria_patient_searchCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_patient_searchCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// Unboxing to ulong needs the slot to hold exactly a boxed ulong. A boxed int or long here
        /// throws InvalidCastException, even for a small value such as 3.
        /// </summary>
        public ulong count { get { return (ulong)Value(1); } }

        /// <summary>
        /// Read separately from count, so nothing here checks that the array length matches the
        /// count in slot 1.
        /// </summary>
        public patDescArrayType patDescArray { get { return (patDescArrayType)Value(2); } }
    }

    public delegate void zenvoria_get_patientCompletedEventHandler(object sender, zenvoria_get_patientCompletedEventArgs e);

    public class zenvoria_get_patientCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_patientCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// A single patient read: beyond Result there is only slot 1, which holds a patDescType.
        /// </summary>
        public patDescType patDesc { get { return (patDescType)Value(1); } }
    }

    public delegate void zenvoria_get_patient_profileCompletedEventHandler(object sender, zenvoria_get_patient_profileCompletedEventArgs e);

    public class zenvoria_get_patient_profileCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_patient_profileCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// A ulong count in slot 1 paired with the rxDescArrayType in slot 2.
        /// </summary>
        public ulong count { get { return (ulong)Value(1); } }

        public rxDescArrayType rxDescArray { get { return (rxDescArrayType)Value(2); } }
    }

    public delegate void zenvoria_get_patient_rxCompletedEventHandler(object sender, zenvoria_get_patient_rxCompletedEventArgs e);

    public class zenvoria_get_patient_rxCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_patient_rxCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// One rxDescType from slot 1. The cast has no null check, so an empty slot yields null
        /// rather than an exception.
        /// </summary>
        public rxDescType rxDesc { get { return (rxDescType)Value(1); } }
    }

    public delegate void zenvoria_get_patient_ordersCompletedEventHandler(object sender, zenvoria_get_patient_ordersCompletedEventArgs e);

    /// <summary>
    /// Patient orders carry two count-and-array pairs, so this class reads four out slots instead
    /// of two.
    /// </summary>
    public class zenvoria_get_patient_ordersCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_patient_ordersCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// Worked layout: results of {Result, 2UL, trArray, 1UL, moArray} give a trCount of 2 from
        /// slot 1 and a moCount of 1 from slot 3, with each array in the slot right after its
        /// count.
        /// </summary>
        public ulong trCount { get { return (ulong)Value(1); } }

        public trDescArrayType trDescArray { get { return (trDescArrayType)Value(2); } }

        /// <summary>
        /// moCount sits in slot 3, after the tr array, not in slot 2.
        /// </summary>
        public ulong moCount { get { return (ulong)Value(3); } }

        /// <summary>
        /// Slot 4 is the highest slot read here, so an array of four items or fewer makes this
        /// getter throw IndexOutOfRangeException.
        /// </summary>
        public moDescArrayType moDescArray { get { return (moDescArrayType)Value(4); } }
    }

    public delegate void zenvoria_get_patient_coveragesCompletedEventHandler(object sender, zenvoria_get_patient_coveragesCompletedEventArgs e);

    /// <summary>
    /// The same count-then-array layout as the patient search: a ulong count in slot 1 and a
    /// patCoverageDescArrayType in slot 2.
    /// </summary>
    public class zenvoria_get_patient_coveragesCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_patient_coveragesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        public ulong count { get { return (ulong)Value(1); } }

        public patCoverageDescArrayType patCoverageDescArray { get { return (patCoverageDescArrayType)Value(2); } }
    }

    public delegate void zenvoria_get_patient_allergiesCompletedEventHandler(object sender, zenvoria_get_patient_allergiesCompletedEventArgs e);

    public class zenvoria_get_patient_allergiesCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_patient_allergiesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// The allergy count from slot 1 is read independently of the array in slot 2, so the two
        /// may disagree without any getter noticing.
        /// </summary>
        public ulong count { get { return (ulong)Value(1); } }

        public patAllergyDescArrayType patAllergyDescArray { get { return (patAllergyDescArrayType)Value(2); } }
    }

    public delegate void zenvoria_get_patient_commentsCompletedEventHandler(object sender, zenvoria_get_patient_commentsCompletedEventArgs e);

    public class zenvoria_get_patient_commentsCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_patient_commentsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// The comment count, from slot 1, unboxed as ulong like every other count in this file.
        /// </summary>
        public ulong count { get { return (ulong)Value(1); } }

        public patCommentDescArrayType patCommentDescArray { get { return (patCommentDescArrayType)Value(2); } }
    }

    public delegate void zenvoria_add_patientCompletedEventHandler(object sender, zenvoria_add_patientCompletedEventArgs e);

    public class zenvoria_add_patientCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_add_patientCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// The patId string returned by zenvoria_add_patient, read from slot 1.
        /// </summary>
        public string patId { get { return (string)Value(1); } }
    }

    public delegate void zenvoria_edit_patientCompletedEventHandler(object sender, zenvoria_edit_patientCompletedEventArgs e);

    /// <summary>
    /// Edit calls return no out values, so these args classes expose only Result and the completion
    /// status; the allergy and comment edits below follow the same form.
    /// </summary>
    public class zenvoria_edit_patientCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_edit_patientCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void zenvoria_edit_patient_allergiesCompletedEventHandler(object sender, zenvoria_edit_patient_allergiesCompletedEventArgs e);

    public class zenvoria_edit_patient_allergiesCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_edit_patient_allergiesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void zenvoria_edit_patient_commentsCompletedEventHandler(object sender, zenvoria_edit_patient_commentsCompletedEventArgs e);

    public class zenvoria_edit_patient_commentsCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_edit_patient_commentsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void zenvoria_store_foreign_patient_idCompletedEventHandler(object sender, zenvoria_store_foreign_patient_idCompletedEventArgs e);

    /// <summary>
    /// Storing a foreign patient id also yields only Result, from slot 0.
    /// </summary>
    public class zenvoria_store_foreign_patient_idCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_store_foreign_patient_idCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void zenvoria_retrieve_patient_idCompletedEventHandler(object sender, zenvoria_retrieve_patient_idCompletedEventArgs e);

    public class zenvoria_retrieve_patient_idCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_retrieve_patient_idCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// Two strings follow Result here: patId in slot 1 and foreignPatText in slot 2.
        /// </summary>
        public string patId { get { return (string)Value(1); } }

        public string foreignPatText { get { return (string)Value(2); } }
    }

    public delegate void zenvoria_retrieve_foreign_patient_idCompletedEventHandler(object sender, zenvoria_retrieve_foreign_patient_idCompletedEventArgs e);

    public class zenvoria_retrieve_foreign_patient_idCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_retrieve_foreign_patient_idCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// Mirrors the class above, with the slot 1 string named foreignPatId; slot 2 again holds
        /// foreignPatText.
        /// </summary>
        public string foreignPatId { get { return (string)Value(1); } }

        public string foreignPatText { get { return (string)Value(2); } }
    }

    public delegate void zenvoria_doctor_searchCompletedEventHandler(object sender, zenvoria_doctor_searchCompletedEventArgs e);

    public class zenvoria_doctor_searchCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_doctor_searchCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// The doctor search follows the layout of a count in slot 1 and an array in slot 2, here a
        /// dtrDescArrayType.
        /// </summary>
        public ulong count { get { return (ulong)Value(1); } }

        public dtrDescArrayType dtrDescArray { get { return (dtrDescArrayType)Value(2); } }
    }

    public delegate void zenvoria_get_doctorCompletedEventHandler(object sender, zenvoria_get_doctorCompletedEventArgs e);

    public class zenvoria_get_doctorCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_doctorCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// One dtrDescType from slot 1, read after the error check.
        /// </summary>
        public dtrDescType dtrDesc { get { return (dtrDescType)Value(1); } }
    }

    public delegate void zenvoria_get_doctor_commentsCompletedEventHandler(object sender, zenvoria_get_doctor_commentsCompletedEventArgs e);

    public class zenvoria_get_doctor_commentsCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_doctor_commentsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        public ulong count { get { return (ulong)Value(1); } }

        /// <summary>
        /// The comment array from slot 2. A handler iterating it should not assume its length
        /// matches the count in slot 1, since nothing ties the two together.
        /// </summary>
        public dtrCommentDescArrayType dtrCommentDescArray { get { return (dtrCommentDescArrayType)Value(2); } }
    }

    public delegate void zenvoria_edit_doctor_commentsCompletedEventHandler(object sender, zenvoria_edit_doctor_commentsCompletedEventArgs e);

    /// <summary>
    /// No out values: only Result and the status held by AsyncCompletedEventArgs.
    /// </summary>
    public class zenvoria_edit_doctor_commentsCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_edit_doctor_commentsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void zenvoria_drug_searchCompletedEventHandler(object sender, zenvoria_drug_searchCompletedEventArgs e);

    public class zenvoria_drug_searchCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_drug_searchCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// The drug search count in slot 1, unboxed as ulong, with its drgDescArrayType in slot 2.
        /// </summary>
        public ulong count { get { return (ulong)Value(1); } }

        public drgDescArrayType drgDescArray { get { return (drgDescArrayType)Value(2); } }
    }

    public delegate void zenvoria_get_drugCompletedEventHandler(object sender, zenvoria_get_drugCompletedEventArgs e);

    public class zenvoria_get_drugCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_drugCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// One drgDescType from slot 1, cast as a reference type, so a null slot passes through as
        /// null.
        /// </summary>
        public drgDescType drgDesc { get { return (drgDescType)Value(1); } }
    }

    public delegate void zenvoria_drug_orderCompletedEventHandler(object sender, zenvoria_drug_orderCompletedEventArgs e);

    public class zenvoria_drug_orderCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_drug_orderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// Drug order, rx refill and patient order each return an ordId string in slot 1, so their
        /// args classes differ only in name and constructor.
        /// </summary>
        public string ordId { get { return (string)Value(1); } }
    }

    public delegate void zenvoria_rx_refillCompletedEventHandler(object sender, zenvoria_rx_refillCompletedEventArgs e);

    public class zenvoria_rx_refillCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_rx_refillCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        public string ordId { get { return (string)Value(1); } }
    }

    public delegate void zenvoria_patient_orderCompletedEventHandler(object sender, zenvoria_patient_orderCompletedEventArgs e);

    public class zenvoria_patient_orderCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_patient_orderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        public string ordId { get { return (string)Value(1); } }
    }

    public delegate void zenvoria_get_treatment_templateCompletedEventHandler(object sender, zenvoria_get_treatment_templateCompletedEventArgs e);

    public class zenvoria_get_treatment_templateCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_treatment_templateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// Template reads return one description in slot 1: trDescType here and moDescType in the
        /// next class.
        /// </summary>
        public trDescType trDesc { get { return (trDescType)Value(1); } }
    }

    public delegate void zenvoria_get_misc_order_templateCompletedEventHandler(object sender, zenvoria_get_misc_order_templateCompletedEventArgs e);

    public class zenvoria_get_misc_order_templateCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_misc_order_templateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        public moDescType moDesc { get { return (moDescType)Value(1); } }
    }

    public delegate void zenvoria_get_order_statusCompletedEventHandler(object sender, zenvoria_get_order_statusCompletedEventArgs e);

    public class zenvoria_get_order_statusCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_order_statusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// The order status arrives as one ordStatDescType in slot 1.
        /// </summary>
        public ordStatDescType ordStatDesc { get { return (ordStatDescType)Value(1); } }
    }

    public delegate void zenvoria_cancel_orderCompletedEventHandler(object sender, zenvoria_cancel_orderCompletedEventArgs e);

    /// <summary>
    /// Cancel, discharge and the two discontinue calls below return no out values, so a handler
    /// reads only Result or the error status.
    /// </summary>
    public class zenvoria_cancel_orderCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_cancel_orderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void zenvoria_discharge_patientCompletedEventHandler(object sender, zenvoria_discharge_patientCompletedEventArgs e);

    public class zenvoria_discharge_patientCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_discharge_patientCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void zenvoria_discontinue_rxCompletedEventHandler(object sender, zenvoria_discontinue_rxCompletedEventArgs e);

    public class zenvoria_discontinue_rxCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_discontinue_rxCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void zenvoria_discontinue_orderCompletedEventHandler(object sender, zenvoria_discontinue_orderCompletedEventArgs e);

    public class zenvoria_discontinue_orderCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_discontinue_orderCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void zenvoria_get_session_infoCompletedEventHandler(object sender, zenvoria_get_session_infoCompletedEventArgs e);

    public class zenvoria_get_session_infoCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_get_session_infoCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// Session details come back as a sessInfoDescType in slot 1.
        /// </summary>
        public sessInfoDescType sessInfoDesc { get { return (sessInfoDescType)Value(1); } }
    }

    public delegate void zenvoria_error_stringCompletedEventHandler(object sender, zenvoria_error_stringCompletedEventArgs e);

    public class zenvoria_error_stringCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_error_stringCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// The description string from slot 1. Reading it still throws if this call itself failed,
        /// so it cannot report the error of its own call.
        /// </summary>
        public string description { get { return (string)Value(1); } }
    }

    public delegate void zenvoria_store_foreign_order_idCompletedEventHandler(object sender, zenvoria_store_foreign_order_idCompletedEventArgs e);

    /// <summary>
    /// Storing a foreign order id returns nothing past Result.
    /// </summary>
    public class zenvoria_store_foreign_order_idCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_store_foreign_order_idCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }
    }

    public delegate void zenvoria_retrieve_order_idCompletedEventHandler(object sender, zenvoria_retrieve_order_idCompletedEventArgs e);

    public class zenvoria_retrieve_order_idCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_retrieve_order_idCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// The order id lookup mirrors the patient id lookup: ordId in slot 1 and foreignOrdText in
        /// slot 2.
        /// </summary>
        public string ordId { get { return (string)Value(1); } }

        public string foreignOrdText { get { return (string)Value(2); } }
    }

    public delegate void zenvoria_retrieve_foreign_order_idCompletedEventHandler(object sender, zenvoria_retrieve_foreign_order_idCompletedEventArgs e);

    public class zenvoria_retrieve_foreign_order_idCompletedEventArgs : NHWebCompletedEventArgs {

        internal zenvoria_retrieve_foreign_order_idCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) {
        }

        /// <summary>
        /// Reverse lookup that reads the same two slots as the class above: foreignOrdId in slot 1
        /// and foreignOrdText in slot 2.
        /// </summary>
        public string foreignOrdId { get { return (string)Value(1); } }

        public string foreignOrdText { get { return (string)Value(2); } }
    }
}
