namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class userDescType {
        
        private string usernameField;
        
        private string userInitialsField;
        
        private string userFNameField;
        
        private string userLNameField;
        
        private string userIsPhysicianField;
        
        private string userCanAddPatientField;
        
        private string userCanEditPatientField;
        
        private string userCanDischargePatientField;
        
        private string userCanAddPatientAllergiesField;
        
        private string userCanEditPatientAllergiesField;
        
        private string userCanOrderNewRxField;
        
        private string userCanOrderRefillRxField;
        
        private string userCanDCRxField;
        
        private string userCanOrderNewAOField;
        
        private string userCanDCAOField;
        
        private string userFillerField;
        
        /// <remarks/>
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        public string userInitials {
            get {
                return this.userInitialsField;
            }
            set {
                this.userInitialsField = value;
            }
        }
        
        /// <remarks/>
        public string userFName {
            get {
                return this.userFNameField;
            }
            set {
                this.userFNameField = value;
            }
        }
        
        /// <remarks/>
        public string userLName {
            get {
                return this.userLNameField;
            }
            set {
                this.userLNameField = value;
            }
        }
        
        /// <remarks/>
        public string userIsPhysician {
            get {
                return this.userIsPhysicianField;
            }
            set {
                this.userIsPhysicianField = value;
            }
        }
        
        /// <remarks/>
        public string userCanAddPatient {
            get {
                return this.userCanAddPatientField;
            }
            set {
                this.userCanAddPatientField = value;
            }
        }
        
        /// <remarks/>
        public string userCanEditPatient {
            get {
                return this.userCanEditPatientField;
            }
            set {
                this.userCanEditPatientField = value;
            }
        }
        
        /// <remarks/>
        public string userCanDischargePatient {
            get {
                return this.userCanDischargePatientField;
            }
            set {
                this.userCanDischargePatientField = value;
            }
        }
        
        /// <remarks/>
        public string userCanAddPatientAllergies {
            get {
                return this.userCanAddPatientAllergiesField;
            }
            set {
                this.userCanAddPatientAllergiesField = value;
            }
        }
        
        /// <remarks/>
        public string userCanEditPatientAllergies {
            get {
                return this.userCanEditPatientAllergiesField;
            }
            set {
                this.userCanEditPatientAllergiesField = value;
            }
        }
        
        /// <remarks/>
        public string userCanOrderNewRx {
            get {
                return this.userCanOrderNewRxField;
            }
            set {
                this.userCanOrderNewRxField = value;
            }
        }
        
        /// <remarks/>
        public string userCanOrderRefillRx {
            get {
                return this.userCanOrderRefillRxField;
            }
            set {
                this.userCanOrderRefillRxField = value;
            }
        }
        
        /// <remarks/>
        public string userCanDCRx {
            get {
                return this.userCanDCRxField;
            }
            set {
                this.userCanDCRxField = value;
            }
        }
        
        /// <remarks/>
        public string userCanOrderNewAO {
            get {
                return this.userCanOrderNewAOField;
            }
            set {
                this.userCanOrderNewAOField = value;
            }
        }
        
        /// <remarks/>
        public string userCanDCAO {
            get {
                return this.userCanDCAOField;
            }
            set {
                this.userCanDCAOField = value;
            }
        }
        
        /// <remarks/>
        public string userFiller {
            get {
                return this.userFillerField;
            }
            set {
                this.userFillerField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class sessInfoDescType {
        
        private string sessionIdField;
        
        private uint sessExpDateField;
        
        private uint sessExpTimeField;
        
        private string sessExpTZField;
        
        /// <remarks/>
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        /// <remarks/>
        public uint sessExpDate {
            get {
                return this.sessExpDateField;
            }
            set {
                this.sessExpDateField = value;
            }
        }
        
        /// <remarks/>
        public uint sessExpTime {
            get {
                return this.sessExpTimeField;
            }
            set {
                this.sessExpTimeField = value;
            }
        }
        
        /// <remarks/>
        public string sessExpTZ {
            get {
                return this.sessExpTZField;
            }
            set {
                this.sessExpTZField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class ordStatDescType {
        
        private string ordIdField;
        
        private string ordTypeField;
        
        private string ordStatusCodeField;
        
        private uint ordStatusDateField;
        
        private uint ordStatusTimeField;
        
        private string ordRxStoreIdField;
        
        private string ordRxIdField;
        
        private uint ordRxFillNumField;
        
        private string ordStatusTextField;
        
        /// <remarks/>
        public string ordId {
            get {
                return this.ordIdField;
            }
            set {
                this.ordIdField = value;
            }
        }
        
        /// <remarks/>
        public string ordType {
            get {
                return this.ordTypeField;
            }
            set {
                this.ordTypeField = value;
            }
        }
        
        /// <remarks/>
        public string ordStatusCode {
            get {
                return this.ordStatusCodeField;
            }
            set {
                this.ordStatusCodeField = value;
            }
        }
        
        /// <remarks/>
        public uint ordStatusDate {
            get {
                return this.ordStatusDateField;
            }
            set {
                this.ordStatusDateField = value;
            }
        }
        
        /// <remarks/>
        public uint ordStatusTime {
            get {
                return this.ordStatusTimeField;
            }
            set {
                this.ordStatusTimeField = value;
            }
        }
        
        /// <remarks/>
        public string ordRxStoreId {
            get {
                return this.ordRxStoreIdField;
            }
            set {
                this.ordRxStoreIdField = value;
            }
        }
        
        /// <remarks/>
        public string ordRxId {
            get {
                return this.ordRxIdField;
            }
            set {
                this.ordRxIdField = value;
            }
        }
        
        /// <remarks/>
        public uint ordRxFillNum {
            get {
                return this.ordRxFillNumField;
            }
            set {
                this.ordRxFillNumField = value;
            }
        }
        
        /// <remarks/>
        public string ordStatusText {
            get {
                return this.ordStatusTextField;
            }
            set {
                this.ordStatusTextField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class orderDescType {
        
        private string dtrIdField;
        
        private string dtrDEAField;
        
        private string dtrLNameField;
        
        private string dtrFNameField;
        
        private string dtrDescriptionField;
        
        private string drgIdField;
        
        private string drgNDCField;
        
        private string drgNameField;
        
        private string drgFormField;
        
        private string drgStrengthField;
        
        private string drgDescriptionField;
        
        private string userInitialsField;
        
        private string commentsField;
        
        private string flagAsSpecialField;
        
        private string bMNField;
        
        private uint rxQuantityField;
        
        private uint rxRefillsField;
        
        private uint rxDateWrittenField;
        
        private uint rxDCDateField;
        
        private string rxDiagnosisField;
        
        private string rxPRNField;
        
        private hoaArrayType rxHOAArrayField;
        
        private string rxHOACodeField;
        
        private uint rxHOAFreqField;
        
        private string rxPRN2Field;
        
        private hoaArrayType rxHOA2ArrayField;
        
        private string rxHOACode2Field;
        
        private uint rxHOAFreq2Field;
        
        private string rxInstructionsField;
        
        /// <remarks/>
        public string dtrId {
            get {
                return this.dtrIdField;
            }
            set {
                this.dtrIdField = value;
            }
        }
        
        /// <remarks/>
        public string dtrDEA {
            get {
                return this.dtrDEAField;
            }
            set {
                this.dtrDEAField = value;
            }
        }
        
        /// <remarks/>
        public string dtrLName {
            get {
                return this.dtrLNameField;
            }
            set {
                this.dtrLNameField = value;
            }
        }
        
        /// <remarks/>
        public string dtrFName {
            get {
                return this.dtrFNameField;
            }
            set {
                this.dtrFNameField = value;
            }
        }
        
        /// <remarks/>
        public string dtrDescription {
            get {
                return this.dtrDescriptionField;
            }
            set {
                this.dtrDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public string drgId {
            get {
                return this.drgIdField;
            }
            set {
                this.drgIdField = value;
            }
        }
        
        /// <remarks/>
        public string drgNDC {
            get {
                return this.drgNDCField;
            }
            set {
                this.drgNDCField = value;
            }
        }
        
        /// <remarks/>
        public string drgName {
            get {
                return this.drgNameField;
            }
            set {
                this.drgNameField = value;
            }
        }
        
        /// <remarks/>
        public string drgForm {
            get {
                return this.drgFormField;
            }
            set {
                this.drgFormField = value;
            }
        }
        
        /// <remarks/>
        public string drgStrength {
            get {
                return this.drgStrengthField;
            }
            set {
                this.drgStrengthField = value;
            }
        }
        
        /// <remarks/>
        public string drgDescription {
            get {
                return this.drgDescriptionField;
            }
            set {
                this.drgDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public string userInitials {
            get {
                return this.userInitialsField;
            }
            set {
                this.userInitialsField = value;
            }
        }
        
        /// <remarks/>
        public string comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }
        
        /// <remarks/>
        public string flagAsSpecial {
            get {
                return this.flagAsSpecialField;
            }
            set {
                this.flagAsSpecialField = value;
            }
        }
        
        /// <remarks/>
        public string BMN {
            get {
                return this.bMNField;
            }
            set {
                this.bMNField = value;
            }
        }
        
        /// <remarks/>
        public uint rxQuantity {
            get {
                return this.rxQuantityField;
            }
            set {
                this.rxQuantityField = value;
            }
        }
        
        /// <remarks/>
        public uint rxRefills {
            get {
                return this.rxRefillsField;
            }
            set {
                this.rxRefillsField = value;
            }
        }
        
        /// <remarks/>
        public uint rxDateWritten {
            get {
                return this.rxDateWrittenField;
            }
            set {
                this.rxDateWrittenField = value;
            }
        }
        
        /// <remarks/>
        public uint rxDCDate {
            get {
                return this.rxDCDateField;
            }
            set {
                this.rxDCDateField = value;
            }
        }
        
        /// <remarks/>
        public string rxDiagnosis {
            get {
                return this.rxDiagnosisField;
            }
            set {
                this.rxDiagnosisField = value;
            }
        }
        
        /// <remarks/>
        public string rxPRN {
            get {
                return this.rxPRNField;
            }
            set {
                this.rxPRNField = value;
            }
        }
        
        /// <remarks/>
        public hoaArrayType rxHOAArray {
            get {
                return this.rxHOAArrayField;
            }
            set {
                this.rxHOAArrayField = value;
            }
        }
        
        /// <remarks/>
        public string rxHOACode {
            get {
                return this.rxHOACodeField;
            }
            set {
                this.rxHOACodeField = value;
            }
        }
        
        /// <remarks/>
        public uint rxHOAFreq {
            get {
                return this.rxHOAFreqField;
            }
            set {
                this.rxHOAFreqField = value;
            }
        }
        
        /// <remarks/>
        public string rxPRN2 {
            get {
                return this.rxPRN2Field;
            }
            set {
                this.rxPRN2Field = value;
            }
        }
        
        /// <remarks/>
        public hoaArrayType rxHOA2Array {
            get {
                return this.rxHOA2ArrayField;
            }
            set {
                this.rxHOA2ArrayField = value;
            }
        }
        
        /// <remarks/>
        public string rxHOACode2 {
            get {
                return this.rxHOACode2Field;
            }
            set {
                this.rxHOACode2Field = value;
            }
        }
        
        /// <remarks/>
        public uint rxHOAFreq2 {
            get {
                return this.rxHOAFreq2Field;
            }
            set {
                this.rxHOAFreq2Field = value;
            }
        }
        
        /// <remarks/>
        public string rxInstructions {
            get {
                return this.rxInstructionsField;
            }
            set {
                this.rxInstructionsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class hoaArrayType {
        
        private string[] hoaField;
        
        /// <remarks/>
        public string[] hoa {
            get {
                return this.hoaField;
            }
            set {
                this.hoaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class drgDescType {
        
        private string drgIdField;
        
        private string drgNameField;
        
        private string drgNDCField;
        
        private string drgFormField;
        
        private string drgStrengthField;
        
        private uint drgUnitsField;
        
        private decimal drgAWPField;

        private bool drgAWPFieldSpecified;
        
        private uint drgNarcoticCodeField;
        
        private string drgDTField;
        
        private string drgIndAField;
        
        private string drgIndBField;
        
        private string drgIndCField;
        
        private string drgIndDField;
        
        private string drgIndEField;
        
        private string drgIndFField;
        
        private string drgIndGField;
        
        private string drgIndHField;
        
        private string drgIndIField;
        
        private string drgIndJField;
        
        private string drgAHFSField;
        
        private string drgSideEffectField;
        
        private string drgGenericIdField;
        
        private string drgGenericNDCField;
        
        private string drgGenericNameField;
        
        private string drgBrandIdField;
        
        private string drgBrandNDCField;
        
        private string drgBrandNameField;
        
        /// <remarks/>
        public string drgId {
            get {
                return this.drgIdField;
            }
            set {
                this.drgIdField = value;
            }
        }
        
        /// <remarks/>
        public string drgName {
            get {
                return this.drgNameField;
            }
            set {
                this.drgNameField = value;
            }
        }
        
        /// <remarks/>
        public string drgNDC {
            get {
                return this.drgNDCField;
            }
            set {
                this.drgNDCField = value;
            }
        }
        
        /// <remarks/>
        public string drgForm {
            get {
                return this.drgFormField;
            }
            set {
                this.drgFormField = value;
            }
        }
        
        /// <remarks/>
        public string drgStrength {
            get {
                return this.drgStrengthField;
            }
            set {
                this.drgStrengthField = value;
            }
        }
        
        /// <remarks/>
        public uint drgUnits {
            get {
                return this.drgUnitsField;
            }
            set {
                this.drgUnitsField = value;
            }
        }
        
        /// <remarks/>
        public decimal drgAWP {
            get {
                return this.drgAWPField;
            }
            set {
                this.drgAWPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool drgAWPSpecified {
            get {
                return this.drgAWPFieldSpecified;
            }
            set {
                this.drgAWPFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public uint drgNarcoticCode {
            get {
                return this.drgNarcoticCodeField;
            }
            set {
                this.drgNarcoticCodeField = value;
            }
        }
        
        /// <remarks/>
        public string drgDT {
            get {
                return this.drgDTField;
            }
            set {
                this.drgDTField = value;
            }
        }
        
        /// <remarks/>
        public string drgIndA {
            get {
                return this.drgIndAField;
            }
            set {
                this.drgIndAField = value;
            }
        }
        
        /// <remarks/>
        public string drgIndB {
            get {
                return this.drgIndBField;
            }
            set {
                this.drgIndBField = value;
            }
        }
        
        /// <remarks/>
        public string drgIndC {
            get {
                return this.drgIndCField;
            }
            set {
                this.drgIndCField = value;
            }
        }
        
        /// <remarks/>
        public string drgIndD {
            get {
                return this.drgIndDField;
            }
            set {
                this.drgIndDField = value;
            }
        }
        
        /// <remarks/>
        public string drgIndE {
            get {
                return this.drgIndEField;
            }
            set {
                this.drgIndEField = value;
            }
        }
        
        /// <remarks/>
        public string drgIndF {
            get {
                return this.drgIndFField;
            }
            set {
                this.drgIndFField = value;
            }
        }
        
        /// <remarks/>
        public string drgIndG {
            get {
                return this.drgIndGField;
            }
            set {
                this.drgIndGField = value;
            }
        }
        
        /// <remarks/>
        public string drgIndH {
            get {
                return this.drgIndHField;
            }
            set {
                this.drgIndHField = value;
            }
        }
        
        /// <remarks/>
        public string drgIndI {
            get {
                return this.drgIndIField;
            }
            set {
                this.drgIndIField = value;
            }
        }
        
        /// <remarks/>
        public string drgIndJ {
            get {
                return this.drgIndJField;
            }
            set {
                this.drgIndJField = value;
            }
        }
        
        /// <remarks/>
        public string drgAHFS {
            get {
                return this.drgAHFSField;
            }
            set {
                this.drgAHFSField = value;
            }
        }
        
        /// <remarks/>
        public string drgSideEffect {
            get {
                return this.drgSideEffectField;
            }
            set {
                this.drgSideEffectField = value;
            }
        }
        
        /// <remarks/>
        public string drgGenericId {
            get {
                return this.drgGenericIdField;
            }
            set {
                this.drgGenericIdField = value;
            }
        }
        
        /// <remarks/>
        public string drgGenericNDC {
            get {
                return this.drgGenericNDCField;
            }
            set {
                this.drgGenericNDCField = value;
            }
        }
        
        /// <remarks/>
        public string drgGenericName {
            get {
                return this.drgGenericNameField;
            }
            set {
                this.drgGenericNameField = value;
            }
        }
        
        /// <remarks/>
        public string drgBrandId {
            get {
                return this.drgBrandIdField;
            }
            set {
                this.drgBrandIdField = value;
            }
        }
        
        /// <remarks/>
        public string drgBrandNDC {
            get {
                return this.drgBrandNDCField;
            }
            set {
                this.drgBrandNDCField = value;
            }
        }
        
        /// <remarks/>
        public string drgBrandName {
            get {
                return this.drgBrandNameField;
            }
            set {
                this.drgBrandNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class drgDescArrayType {
        
        private drgDescType[] drgDescField;
        
        /// <remarks/>
        public drgDescType[] drgDesc {
            get {
                return this.drgDescField;
            }
            set {
                this.drgDescField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class dtrCommentDescType {
        
        private string dtrIdField;
        
        private string dtrCommentField;
        
        /// <remarks/>
        public string dtrId {
            get {
                return this.dtrIdField;
            }
            set {
                this.dtrIdField = value;
            }
        }
        
        /// <remarks/>
        public string dtrComment {
            get {
                return this.dtrCommentField;
            }
            set {
                this.dtrCommentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class dtrCommentDescArrayType {
        
        private dtrCommentDescType[] dtrCommentDescField;
        
        /// <remarks/>
        public dtrCommentDescType[] dtrCommentDesc {
            get {
                return this.dtrCommentDescField;
            }
            set {
                this.dtrCommentDescField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class dtrDescType {
        
        private string dtrIdField;
        
        private string dtrFNameField;
        
        private string dtrLNameField;
        
        private string dtrDEAField;
        
        private string dtrPhoneField;
        
        private string dtrFAXField;
        
        private string dtrAddress1Field;
        
        private string dtrAddress2Field;
        
        private string dtrCityField;
        
        private string dtrStateField;
        
        private string dtrZipField;
        
        /// <remarks/>
        public string dtrId {
            get {
                return this.dtrIdField;
            }
            set {
                this.dtrIdField = value;
            }
        }
        
        /// <remarks/>
        public string dtrFName {
            get {
                return this.dtrFNameField;
            }
            set {
                this.dtrFNameField = value;
            }
        }
        
        /// <remarks/>
        public string dtrLName {
            get {
                return this.dtrLNameField;
            }
            set {
                this.dtrLNameField = value;
            }
        }
        
        /// <remarks/>
        public string dtrDEA {
            get {
                return this.dtrDEAField;
            }
            set {
                this.dtrDEAField = value;
            }
        }
        
        /// <remarks/>
        public string dtrPhone {
            get {
                return this.dtrPhoneField;
            }
            set {
                this.dtrPhoneField = value;
            }
        }
        
        /// <remarks/>
        public string dtrFAX {
            get {
                return this.dtrFAXField;
            }
            set {
                this.dtrFAXField = value;
            }
        }
        
        /// <remarks/>
        public string dtrAddress1 {
            get {
                return this.dtrAddress1Field;
            }
            set {
                this.dtrAddress1Field = value;
            }
        }
        
        /// <remarks/>
        public string dtrAddress2 {
            get {
                return this.dtrAddress2Field;
            }
            set {
                this.dtrAddress2Field = value;
            }
        }
        
        /// <remarks/>
        public string dtrCity {
            get {
                return this.dtrCityField;
            }
            set {
                this.dtrCityField = value;
            }
        }
        
        /// <remarks/>
        public string dtrState {
            get {
                return this.dtrStateField;
            }
            set {
                this.dtrStateField = value;
            }
        }
        
        /// <remarks/>
        public string dtrZip {
            get {
                return this.dtrZipField;
            }
            set {
                this.dtrZipField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class dtrDescArrayType {
        
        private dtrDescType[] dtrDescField;
        
        /// <remarks/>
        public dtrDescType[] dtrDesc {
            get {
                return this.dtrDescField;
            }
            set {
                this.dtrDescField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class patCommentDescType {
        
        private string patIdField;
        
        private string patMRNField;
        
        private string patCommentField;
        
        /// <remarks/>
        public string patId {
            get {
                return this.patIdField;
            }
            set {
                this.patIdField = value;
            }
        }
        
        /// <remarks/>
        public string patMRN {
            get {
                return this.patMRNField;
            }
            set {
                this.patMRNField = value;
            }
        }
        
        /// <remarks/>
        public string patComment {
            get {
                return this.patCommentField;
            }
            set {
                this.patCommentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class patCommentDescArrayType {
        
        private patCommentDescType[] patCommentDescField;
        
        /// <remarks/>
        public patCommentDescType[] patCommentDesc {
            get {
                return this.patCommentDescField;
            }
            set {
                this.patCommentDescField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class patAllergyDescType {
        
        private string patIdField;
        
        private string patMRNField;
        
        private string patAllergyField;
        
        /// <remarks/>
        public string patId {
            get {
                return this.patIdField;
            }
            set {
                this.patIdField = value;
            }
        }
        
        /// <remarks/>
        public string patMRN {
            get {
                return this.patMRNField;
            }
            set {
                this.patMRNField = value;
            }
        }
        
        /// <remarks/>
        public string patAllergy {
            get {
                return this.patAllergyField;
            }
            set {
                this.patAllergyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class patAllergyDescArrayType {
        
        private patAllergyDescType[] patAllergyDescField;
        
        /// <remarks/>
        public patAllergyDescType[] patAllergyDesc {
            get {
                return this.patAllergyDescField;
            }
            set {
                this.patAllergyDescField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class patCoverageDescType {
        
        private string patIdField;
        
        private string patMRNField;
        
        private string covBillCodeField;
        
        private string covPlanField;
        
        private string covGroupField;
        
        private string covIdentField;
        
        private uint covBeginDateField;

        private bool covBeginDateFieldSpecified;
        
        private uint covPersonCodeField;

        private bool covPersonCodeFieldSpecified;
        
        /// <remarks/>
        public string patId {
            get {
                return this.patIdField;
            }
            set {
                this.patIdField = value;
            }
        }
        
        /// <remarks/>
        public string patMRN {
            get {
                return this.patMRNField;
            }
            set {
                this.patMRNField = value;
            }
        }
        
        /// <remarks/>
        public string covBillCode {
            get {
                return this.covBillCodeField;
            }
            set {
                this.covBillCodeField = value;
            }
        }
        
        /// <remarks/>
        public string covPlan {
            get {
                return this.covPlanField;
            }
            set {
                this.covPlanField = value;
            }
        }
        
        /// <remarks/>
        public string covGroup {
            get {
                return this.covGroupField;
            }
            set {
                this.covGroupField = value;
            }
        }
        
        /// <remarks/>
        public string covIdent {
            get {
                return this.covIdentField;
            }
            set {
                this.covIdentField = value;
            }
        }
        
        /// <remarks/>
        public uint covBeginDate {
            get {
                return this.covBeginDateField;
            }
            set {
                this.covBeginDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool covBeginDateSpecified {
            get {
                return this.covBeginDateFieldSpecified;
            }
            set {
                this.covBeginDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public uint covPersonCode {
            get {
                return this.covPersonCodeField;
            }
            set {
                this.covPersonCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool covPersonCodeSpecified {
            get {
                return this.covPersonCodeFieldSpecified;
            }
            set {
                this.covPersonCodeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class patCoverageDescArrayType {
        
        private patCoverageDescType[] patCoverageDescField;
        
        /// <remarks/>
        public patCoverageDescType[] patCoverageDesc {
            get {
                return this.patCoverageDescField;
            }
            set {
                this.patCoverageDescField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class moDescType {
        
        private string patIdField;
        
        private string patMRNField;
        
        private string moCodeField;
        
        private string moIdField;
        
        private uint moDCDateField;
        
        private string moFillerField;
        
        private string moDTField;
        
        private string moPRNField;
        
        private hoaArrayType moHOAArrayField;
        
        private string moHOACodeField;
        
        private uint moHOAFreqField;
        
        private string moTypeField;
        
        private string moCategoryField;
        
        private string moTextField;
        
        private uint moDateAddedField;
        
        private uint moDateLastChgField;
        
        /// <remarks/>
        public string patId {
            get {
                return this.patIdField;
            }
            set {
                this.patIdField = value;
            }
        }
        
        /// <remarks/>
        public string patMRN {
            get {
                return this.patMRNField;
            }
            set {
                this.patMRNField = value;
            }
        }
        
        /// <remarks/>
        public string moCode {
            get {
                return this.moCodeField;
            }
            set {
                this.moCodeField = value;
            }
        }
        
        /// <remarks/>
        public string moId {
            get {
                return this.moIdField;
            }
            set {
                this.moIdField = value;
            }
        }
        
        /// <remarks/>
        public uint moDCDate {
            get {
                return this.moDCDateField;
            }
            set {
                this.moDCDateField = value;
            }
        }
        
        /// <remarks/>
        public string moFiller {
            get {
                return this.moFillerField;
            }
            set {
                this.moFillerField = value;
            }
        }
        
        /// <remarks/>
        public string moDT {
            get {
                return this.moDTField;
            }
            set {
                this.moDTField = value;
            }
        }
        
        /// <remarks/>
        public string moPRN {
            get {
                return this.moPRNField;
            }
            set {
                this.moPRNField = value;
            }
        }
        
        /// <remarks/>
        public hoaArrayType moHOAArray {
            get {
                return this.moHOAArrayField;
            }
            set {
                this.moHOAArrayField = value;
            }
        }
        
        /// <remarks/>
        public string moHOACode {
            get {
                return this.moHOACodeField;
            }
            set {
                this.moHOACodeField = value;
            }
        }
        
        /// <remarks/>
        public uint moHOAFreq {
            get {
                return this.moHOAFreqField;
            }
            set {
                this.moHOAFreqField = value;
            }
        }
        
        /// <remarks/>
        public string moType {
            get {
                return this.moTypeField;
            }
            set {
                this.moTypeField = value;
            }
        }
        
        /// <remarks/>
        public string moCategory {
            get {
                return this.moCategoryField;
            }
            set {
                this.moCategoryField = value;
            }
        }
        
        /// <remarks/>
        public string moText {
            get {
                return this.moTextField;
            }
            set {
                this.moTextField = value;
            }
        }
        
        /// <remarks/>
        public uint moDateAdded {
            get {
                return this.moDateAddedField;
            }
            set {
                this.moDateAddedField = value;
            }
        }
        
        /// <remarks/>
        public uint moDateLastChg {
            get {
                return this.moDateLastChgField;
            }
            set {
                this.moDateLastChgField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class moDescArrayType {
        
        private moDescType[] moDescField;
        
        /// <remarks/>
        public moDescType[] moDesc {
            get {
                return this.moDescField;
            }
            set {
                this.moDescField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.hbsrx.com/SOAP/HBSWS/schema")]
    public class trDescType {
        
        private string patIdField;
        
        private string patMRNField;
        
        private string trCodeField;
        
        private string trIdField;
        
        private uint trDCDateField;
        
        private string trFillerField;
        
        private string trTypeField;
        
        private string trCategoryField;
        
        private string trTextField;
        
        private uint trDateAddedField;
        
        private uint trDateLastChgField;
        
        /// <remarks/>
        public string patId {
            get {
                return this.patIdField;
            }
            set {
                this.patIdField = value;
            }
        }
        
        /// <remarks/>
        public string patMRN {
            get {
                return this.patMRNField;
            }
            set {
                this.patMRNField = value;
            }
        }
        
        /// <remarks/>
        public string trCode {
            get {
                return this.trCodeField;
            }
            set {
                this.trCodeField = value;
            }
        }
        
        /// <remarks/>
        public string trId {
            get {
                return this.trIdField;
            }
            set {
                this.trIdField = value;
            }
        }
        
        /// <remarks/>
        public uint trDCDate {
            get {
                return this.trDCDateField;
            }
            set {
                this.trDCDateField = value;
            }
        }
        
        /// <remarks/>
        public string trFiller {
            get {
                return this.trFillerField;
            }
            set {
                this.trFillerField = value;
            }
        }
        
        /// <remarks/>
        public string trType {
            get {
                return this.trTypeField;
            }
            set {
                this.trTypeField = value;
            }
        }
        
        /// <remarks/>
        public string trCategory {
            get {
                return this.trCategoryField;
            }
            set {
                this.trCategoryField = value;
            }
        }
        
        /// <remarks/>
        public string trText {
            get {
                return this.trTextField;
            }
            set {
                this.trTextField = value;
            }
        }
        
        /// <remarks/>
        public uint trDateAdded {
            get {
                return this.trDateAddedField;
            }
            set {
                this.trDateAddedField = value;
            }
        }
        
        /// <remarks/>
        public uint trDateLastChg {
            get {
                return this.trDateLastChgField;
            }
            set {
                this.trDateLastChgField = value;
            }
        }
    }
}
