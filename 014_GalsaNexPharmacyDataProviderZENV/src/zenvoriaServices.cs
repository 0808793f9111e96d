namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA
{
    using System;
    using System.Web;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Net;
    using System.Collections.Generic;
    internal static class ResponseRedirector
    {
        static Dictionary<Guid, WebResponse> _replyMsgs = new Dictionary<Guid, WebResponse>();
        static Guid _activeRequestGuid = Guid.Empty;

        internal static void Onhbs_OperationCompleted(object arg)
        {
        }

        internal static void QueueResponse(WebRequest request, WebResponse response)
        {
            if (!string.IsNullOrEmpty(request.Headers["RequestGuid"]))
            {
                if (request.Headers["RequestGuid"] != Guid.Empty.ToString())
                {
                    //What if two requests generate the same guid, but the first requestor abandons the request?
                    //Would lead to memory leak.  All requests must release their slot to prevent this.
                    var guid = new Guid(request.Headers["RequestGuid"]);
                    _replyMsgs.Add(guid, response);
                }
            }
        }

        internal static void ExpectReply(string msgName, Guid msgGuid)
        {
            _activeRequestGuid = msgGuid;
        }

        internal static bool ReplyExists(string msgName, Guid msgGuid)
        {
            return _replyMsgs.ContainsKey(msgGuid);
        }

        internal static WebResponse GetResponse(string msgName, Guid msgGuid)
        {
            if (_replyMsgs.ContainsKey(msgGuid))
            {
                var retval = _replyMsgs[msgGuid];
                _replyMsgs.Remove(msgGuid);
                return retval;
            }
            return null;
        }

        internal static object GetLastGuid()
        {
            var returnVal = _activeRequestGuid;
            _activeRequestGuid = Guid.Empty;
            return returnVal;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class trDescArrayType
    {

        private trDescType[] trDescField;

        public trDescType[] trDesc
        {
            get
            {
                return this.trDescField;
            }
            set
            {
                this.trDescField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class rxDescType
    {

        private string patIdField;

        private string patMRNField;

        private string storeIdField;

        private string rxIdField;

        private uint rxFillNumField;

        private uint rxQuantityField;

        private uint rxRefillsField;

        private uint rxDateWrittenField;

        private uint rxOrigFillDateField;

        private bool rxOrigFillDateFieldSpecified;

        private uint rxLastFillDateField;

        private bool rxLastFillDateFieldSpecified;

        private string rxNDCField;

        private string rxDrugIdField;

        private string rxDrugNameField;

        private string rxDrugFormField;

        private string rxDrugStrengthField;

        private string rxInstructionsField;

        private string rxDtrIdField;

        private string rxDtrLNameField;

        private string rxDtrFNameField;

        private string rxDiagnosisField;

        private string rxDTField;

        private string rxPRNField;

        private hoaArrayType rxHOAArrayField;

        private string rxHOACodeField;

        private uint rxHOAFreqField;

        private bool rxHOAFreqFieldSpecified;

        private string rxPRN2Field;

        private hoaArrayType rxHOA2ArrayField;

        private string rxHOACode2Field;

        private uint rxHOAFreq2Field;

        private bool rxHOAFreq2FieldSpecified;

        private string rxWFDrugIdField;

        private string rxWFDrugNameField;

        private string rxWFNDCField;

        private uint rxDCDateField;

        private bool rxDCDateFieldSpecified;

        private string rxOrigStoreIdField;

        private string rxOrigIdField;

        public string patId
        {
            get
            {
                return this.patIdField;
            }
            set
            {
                this.patIdField = value;
            }
        }

        public string patMRN
        {
            get
            {
                return this.patMRNField;
            }
            set
            {
                this.patMRNField = value;
            }
        }

        public string storeId
        {
            get
            {
                return this.storeIdField;
            }
            set
            {
                this.storeIdField = value;
            }
        }

        public string rxId
        {
            get
            {
                return this.rxIdField;
            }
            set
            {
                this.rxIdField = value;
            }
        }

        public uint rxFillNum
        {
            get
            {
                return this.rxFillNumField;
            }
            set
            {
                this.rxFillNumField = value;
            }
        }

        public uint rxQuantity
        {
            get
            {
                return this.rxQuantityField;
            }
            set
            {
                this.rxQuantityField = value;
            }
        }

        public uint rxRefills
        {
            get
            {
                return this.rxRefillsField;
            }
            set
            {
                this.rxRefillsField = value;
            }
        }

        public uint rxDateWritten
        {
            get
            {
                return this.rxDateWrittenField;
            }
            set
            {
                this.rxDateWrittenField = value;
            }
        }

        public uint rxOrigFillDate
        {
            get
            {
                return this.rxOrigFillDateField;
            }
            set
            {
                this.rxOrigFillDateField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool rxOrigFillDateSpecified
        {
            get
            {
                return this.rxOrigFillDateFieldSpecified;
            }
            set
            {
                this.rxOrigFillDateFieldSpecified = value;
            }
        }

        public uint rxLastFillDate
        {
            get
            {
                return this.rxLastFillDateField;
            }
            set
            {
                this.rxLastFillDateField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool rxLastFillDateSpecified
        {
            get
            {
                return this.rxLastFillDateFieldSpecified;
            }
            set
            {
                this.rxLastFillDateFieldSpecified = value;
            }
        }

        public string rxNDC
        {
            get
            {
                return this.rxNDCField;
            }
            set
            {
                this.rxNDCField = value;
            }
        }

        public string rxDrugId
        {
            get
            {
                return this.rxDrugIdField;
            }
            set
            {
                this.rxDrugIdField = value;
            }
        }

        public string rxDrugName
        {
            get
            {
                return this.rxDrugNameField;
            }
            set
            {
                this.rxDrugNameField = value;
            }
        }

        public string rxDrugForm
        {
            get
            {
                return this.rxDrugFormField;
            }
            set
            {
                this.rxDrugFormField = value;
            }
        }

        public string rxDrugStrength
        {
            get
            {
                return this.rxDrugStrengthField;
            }
            set
            {
                this.rxDrugStrengthField = value;
            }
        }

        public string rxInstructions
        {
            get
            {
                return this.rxInstructionsField;
            }
            set
            {
                this.rxInstructionsField = value;
            }
        }

        public string rxDtrId
        {
            get
            {
                return this.rxDtrIdField;
            }
            set
            {
                this.rxDtrIdField = value;
            }
        }

        public string rxDtrLName
        {
            get
            {
                return this.rxDtrLNameField;
            }
            set
            {
                this.rxDtrLNameField = value;
            }
        }

        public string rxDtrFName
        {
            get
            {
                return this.rxDtrFNameField;
            }
            set
            {
                this.rxDtrFNameField = value;
            }
        }

        public string rxDiagnosis
        {
            get
            {
                return this.rxDiagnosisField;
            }
            set
            {
                this.rxDiagnosisField = value;
            }
        }

        public string rxDT
        {
            get
            {
                return this.rxDTField;
            }
            set
            {
                this.rxDTField = value;
            }
        }

        public string rxPRN
        {
            get
            {
                return this.rxPRNField;
            }
            set
            {
                this.rxPRNField = value;
            }
        }

        public hoaArrayType rxHOAArray
        {
            get
            {
                return this.rxHOAArrayField;
            }
            set
            {
                this.rxHOAArrayField = value;
            }
        }

        public string rxHOACode
        {
            get
            {
                return this.rxHOACodeField;
            }
            set
            {
                this.rxHOACodeField = value;
            }
        }

        public uint rxHOAFreq
        {
            get
            {
                return this.rxHOAFreqField;
            }
            set
            {
                this.rxHOAFreqField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool rxHOAFreqSpecified
        {
            get
            {
                return this.rxHOAFreqFieldSpecified;
            }
            set
            {
                this.rxHOAFreqFieldSpecified = value;
            }
        }

        public string rxPRN2
        {
            get
            {
                return this.rxPRN2Field;
            }
            set
            {
                this.rxPRN2Field = value;
            }
        }

        public hoaArrayType rxHOA2Array
        {
            get
            {
                return this.rxHOA2ArrayField;
            }
            set
            {
                this.rxHOA2ArrayField = value;
            }
        }

        public string rxHOACode2
        {
            get
            {
                return this.rxHOACode2Field;
            }
            set
            {
                this.rxHOACode2Field = value;
            }
        }

        public uint rxHOAFreq2
        {
            get
            {
                return this.rxHOAFreq2Field;
            }
            set
            {
                this.rxHOAFreq2Field = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool rxHOAFreq2Specified
        {
            get
            {
                return this.rxHOAFreq2FieldSpecified;
            }
            set
            {
                this.rxHOAFreq2FieldSpecified = value;
            }
        }

        public string rxWFDrugId
        {
            get
            {
                return this.rxWFDrugIdField;
            }
            set
            {
                this.rxWFDrugIdField = value;
            }
        }

        public string rxWFDrugName
        {
            get
            {
                return this.rxWFDrugNameField;
            }
            set
            {
                this.rxWFDrugNameField = value;
            }
        }

        public string rxWFNDC
        {
            get
            {
                return this.rxWFNDCField;
            }
            set
            {
                this.rxWFNDCField = value;
            }
        }

        public uint rxDCDate
        {
            get
            {
                return this.rxDCDateField;
            }
            set
            {
                this.rxDCDateField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool rxDCDateSpecified
        {
            get
            {
                return this.rxDCDateFieldSpecified;
            }
            set
            {
                this.rxDCDateFieldSpecified = value;
            }
        }

        public string rxOrigStoreId
        {
            get
            {
                return this.rxOrigStoreIdField;
            }
            set
            {
                this.rxOrigStoreIdField = value;
            }
        }

        public string rxOrigId
        {
            get
            {
                return this.rxOrigIdField;
            }
            set
            {
                this.rxOrigIdField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class rxDescArrayType
    {

        private rxDescType[] rxDescField;

        public rxDescType[] rxDesc
        {
            get
            {
                return this.rxDescField;
            }
            set
            {
                this.rxDescField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class patDescType
    {

        private string patIdField;

        private string patMRNField;

        private string patFNameField;

        private string patLNameField;

        private string patSexField;

        private string patNHcodeField;

        private string patRoomField;

        private string patBedField;

        private string patStationIdField;

        private string patMedcartIdField;

        private string patAddress1Field;

        private string patAddress2Field;

        private string patCityField;

        private string patStateField;

        private string patZipField;

        private uint patDoBField;

        private bool patDoBFieldSpecified;

        private uint patAdmitDateField;

        private bool patAdmitDateFieldSpecified;

        private uint patDischargeDateField;

        private bool patDischargeDateFieldSpecified;

        private string patPrimaryDtrIdField;

        private string patSecondaryDtrIdField;

        private string patStoreIdField;

        private string patTypeField;

        private string patSSNField;

        private string patMIField;

        private string patPhoneField;

        private string patForeignIdField;

        private uint patDtrVisitDateField;

        private bool patDtrVisitDateFieldSpecified;
        private string _allergies;

        public string Allergies
        {
            get
            {
                return _allergies;
            }
            set
            {
                _allergies = value;
            }
        }

        public string patId
        {
            get
            {
                return this.patIdField;
            }
            set
            {
                this.patIdField = value;
            }
        }

        public string patMRN
        {
            get
            {
                return this.patMRNField;
            }
            set
            {
                this.patMRNField = value;
            }
        }

        public string patFName
        {
            get
            {
                return this.patFNameField;
            }
            set
            {
                this.patFNameField = value;
            }
        }

        public string patLName
        {
            get
            {
                return this.patLNameField;
            }
            set
            {
                this.patLNameField = value;
            }
        }

        public string patSex
        {
            get
            {
                return this.patSexField;
            }
            set
            {
                this.patSexField = value;
            }
        }

        public string patNHcode
        {
            get
            {
                return this.patNHcodeField;
            }
            set
            {
                this.patNHcodeField = value;
            }
        }

        public string patRoom
        {
            get
            {
                return this.patRoomField;
            }
            set
            {
                this.patRoomField = value;
            }
        }

        public string patBed
        {
            get
            {
                return this.patBedField;
            }
            set
            {
                this.patBedField = value;
            }
        }

        public string patStationId
        {
            get
            {
                return this.patStationIdField;
            }
            set
            {
                this.patStationIdField = value;
            }
        }

        public string patMedcartId
        {
            get
            {
                return this.patMedcartIdField;
            }
            set
            {
                this.patMedcartIdField = value;
            }
        }

        public string patAddress1
        {
            get
            {
                return this.patAddress1Field;
            }
            set
            {
                this.patAddress1Field = value;
            }
        }

        public string patAddress2
        {
            get
            {
                return this.patAddress2Field;
            }
            set
            {
                this.patAddress2Field = value;
            }
        }

        public string patCity
        {
            get
            {
                return this.patCityField;
            }
            set
            {
                this.patCityField = value;
            }
        }

        public string patState
        {
            get
            {
                return this.patStateField;
            }
            set
            {
                this.patStateField = value;
            }
        }

        public string patZip
        {
            get
            {
                return this.patZipField;
            }
            set
            {
                this.patZipField = value;
            }
        }

        public uint patDoB
        {
            get
            {
                return this.patDoBField;
            }
            set
            {
                this.patDoBField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool patDoBSpecified
        {
            get
            {
                return this.patDoBFieldSpecified;
            }
            set
            {
                this.patDoBFieldSpecified = value;
            }
        }

        public uint patAdmitDate
        {
            get
            {
                return this.patAdmitDateField;
            }
            set
            {
                this.patAdmitDateField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool patAdmitDateSpecified
        {
            get
            {
                return this.patAdmitDateFieldSpecified;
            }
            set
            {
                this.patAdmitDateFieldSpecified = value;
            }
        }

        public uint patDischargeDate
        {
            get
            {
                return this.patDischargeDateField;
            }
            set
            {
                this.patDischargeDateField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool patDischargeDateSpecified
        {
            get
            {
                return this.patDischargeDateFieldSpecified;
            }
            set
            {
                this.patDischargeDateFieldSpecified = value;
            }
        }

        public string patPrimaryDtrId
        {
            get
            {
                return this.patPrimaryDtrIdField;
            }
            set
            {
                this.patPrimaryDtrIdField = value;
            }
        }

        public string patSecondaryDtrId
        {
            get
            {
                return this.patSecondaryDtrIdField;
            }
            set
            {
                this.patSecondaryDtrIdField = value;
            }
        }

        public string patStoreId
        {
            get
            {
                return this.patStoreIdField;
            }
            set
            {
                this.patStoreIdField = value;
            }
        }

        public string patType
        {
            get
            {
                return this.patTypeField;
            }
            set
            {
                this.patTypeField = value;
            }
        }

        public string patSSN
        {
            get
            {
                return this.patSSNField;
            }
            set
            {
                this.patSSNField = value;
            }
        }

        public string patMI
        {
            get
            {
                return this.patMIField;
            }
            set
            {
                this.patMIField = value;
            }
        }

        public string patPhone
        {
            get
            {
                return this.patPhoneField;
            }
            set
            {
                this.patPhoneField = value;
            }
        }

        public string patForeignId
        {
            get
            {
                return this.patForeignIdField;
            }
            set
            {
                this.patForeignIdField = value;
            }
        }

        public uint patDtrVisitDate
        {
            get
            {
                return this.patDtrVisitDateField;
            }
            set
            {
                this.patDtrVisitDateField = value;
            }
        }

        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool patDtrVisitDateSpecified
        {
            get
            {
                return this.patDtrVisitDateFieldSpecified;
            }
            set
            {
                this.patDtrVisitDateFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class patDescArrayType
    {

        private patDescType[] patDescField;

        public patDescType[] patDesc
        {
            get
            {
                return this.patDescField;
            }
            set
            {
                this.patDescField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace = "http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class nhOptDescType
    {

        private string nhOptNHWEBField;

        private string nhOptNewRxsField;

        private string nhOptRefillsField;

        private string nhOptPatOrdersField;

        private string nhOptEnterQtyField;

        private string nhOptStoreIdField;

        private string nhOptNHSystemField;

        private string nhOptFillerField;

        public string nhOptNHWEB
        {
            get
            {
                return this.nhOptNHWEBField;
            }
            set
            {
                this.nhOptNHWEBField = value;
            }
        }

        public string nhOptNewRxs
        {
            get
            {
                return this.nhOptNewRxsField;
            }
            set
            {
                this.nhOptNewRxsField = value;
            }
        }

        public string nhOptRefills
        {
            get
            {
                return this.nhOptRefillsField;
            }
            set
            {
                this.nhOptRefillsField = value;
            }
        }

        public string nhOptPatOrders
        {
            get
            {
                return this.nhOptPatOrdersField;
            }
            set
            {
                this.nhOptPatOrdersField = value;
            }
        }

        public string nhOptEnterQty
        {
            get
            {
                return this.nhOptEnterQtyField;
            }
            set
            {
                this.nhOptEnterQtyField = value;
            }
        }

        public string nhOptStoreId
        {
            get
            {
                return this.nhOptStoreIdField;
            }
            set
            {
                this.nhOptStoreIdField = value;
            }
        }

        public string nhOptNHSystem
        {
            get
            {
                return this.nhOptNHSystemField;
            }
            set
            {
                this.nhOptNHSystemField = value;
            }
        }

        public string nhOptFiller
        {
            get
            {
                return this.nhOptFillerField;
            }
            set
            {
                this.nhOptFillerField = value;
            }
        }
    }
}
