namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA.NHWebNotifyEvent {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.pharmacy-services.example/SOAP/HBSWS/NotifyEvent")]
    public partial class rxInfoType {
        
        private string rxStoreIdField;
        
        private string rxIdField;
        
        private string rxFillNumField;
        
        private string rxQuantityField;
        
        private string rxRefillsField;
        
        private string rxDateWrittenField;
        
        private string rxOrigFillDateField;
        
        private string rxLastFillDateField;
        
        private string rxInstructionsField;
        
        private string rxDiagnosisField;
        
        private string rxDTField;
        
        private string rxPRNField;
        
        private string rxHOAField;
        
        private string rxHOACodeField;
        
        private string rxHOAFreqField;
        
        private string rxPRN2Field;
        
        private string rxHOA2Field;
        
        private string rxHOACode2Field;
        
        private string rxHOAFreq2Field;
        
        private string rxWFDrugNDCField;
        
        private string rxWFDrugNameField;
        
        private string rxDCDateField;
        
        private string rxBarCodeField;
        
        private string rxIntervalSigField;
        
        private string rxDurationField;
        
        private string rxSubstitutionField;
        
        private string rxTotalQuantityField;
        
        private string rxDateFilledField;
        
        private string rxTimeFilledField;
        
        private string rxRefillsRemainField;
        
        private string rxCautionMsgField;
        
        public string rxStoreId {
            get {
                return this.rxStoreIdField;
            }
            set {
                this.rxStoreIdField = value;
            }
        }
        
        public string rxId {
            get {
                return this.rxIdField;
            }
            set {
                this.rxIdField = value;
            }
        }
        
        public string rxFillNum {
            get {
                return this.rxFillNumField;
            }
            set {
                this.rxFillNumField = value;
            }
        }
        
        public string rxQuantity {
            get {
                return this.rxQuantityField;
            }
            set {
                this.rxQuantityField = value;
            }
        }
        
        public string rxRefills {
            get {
                return this.rxRefillsField;
            }
            set {
                this.rxRefillsField = value;
            }
        }
        
        public string rxDateWritten {
            get {
                return this.rxDateWrittenField;
            }
            set {
                this.rxDateWrittenField = value;
            }
        }
        
        public string rxOrigFillDate {
            get {
                return this.rxOrigFillDateField;
            }
            set {
                this.rxOrigFillDateField = value;
            }
        }
        
        public string rxLastFillDate {
            get {
                return this.rxLastFillDateField;
            }
            set {
                this.rxLastFillDateField = value;
            }
        }
        
        public string rxInstructions {
            get {
                return this.rxInstructionsField;
            }
            set {
                this.rxInstructionsField = value;
            }
        }
        
        public string rxDiagnosis {
            get {
                return this.rxDiagnosisField;
            }
            set {
                this.rxDiagnosisField = value;
            }
        }
        
        public string rxDT {
            get {
                return this.rxDTField;
            }
            set {
                this.rxDTField = value;
            }
        }
        
        public string rxPRN {
            get {
                return this.rxPRNField;
            }
            set {
                this.rxPRNField = value;
            }
        }
        
        public string rxHOA {
            get {
                return this.rxHOAField;
            }
            set {
                this.rxHOAField = value;
            }
        }
        
        public string rxHOACode {
            get {
                return this.rxHOACodeField;
            }
            set {
                this.rxHOACodeField = value;
            }
        }
        
        public string rxHOAFreq {
            get {
                return this.rxHOAFreqField;
            }
            set {
                this.rxHOAFreqField = value;
            }
        }
        
        public string rxPRN2 {
            get {
                return this.rxPRN2Field;
            }
            set {
                this.rxPRN2Field = value;
            }
        }
        
        public string rxHOA2 {
            get {
                return this.rxHOA2Field;
            }
            set {
                this.rxHOA2Field = value;
            }
        }
        
        public string rxHOACode2 {
            get {
                return this.rxHOACode2Field;
            }
            set {
                this.rxHOACode2Field = value;
            }
        }
        
        public string rxHOAFreq2 {
            get {
                return this.rxHOAFreq2Field;
            }
            set {
                this.rxHOAFreq2Field = value;
            }
        }
        
        public string rxWFDrugNDC {
            get {
                return this.rxWFDrugNDCField;
            }
            set {
                this.rxWFDrugNDCField = value;
            }
        }
        
        public string rxWFDrugName {
            get {
                return this.rxWFDrugNameField;
            }
            set {
                this.rxWFDrugNameField = value;
            }
        }
        
        public string rxDCDate {
            get {
                return this.rxDCDateField;
            }
            set {
                this.rxDCDateField = value;
            }
        }
        
        public string rxBarCode {
            get {
                return this.rxBarCodeField;
            }
            set {
                this.rxBarCodeField = value;
            }
        }
        
        public string rxIntervalSig {
            get {
                return this.rxIntervalSigField;
            }
            set {
                this.rxIntervalSigField = value;
            }
        }
        
        public string rxDuration {
            get {
                return this.rxDurationField;
            }
            set {
                this.rxDurationField = value;
            }
        }
        
        public string rxSubstitution {
            get {
                return this.rxSubstitutionField;
            }
            set {
                this.rxSubstitutionField = value;
            }
        }
        
        public string rxTotalQuantity {
            get {
                return this.rxTotalQuantityField;
            }
            set {
                this.rxTotalQuantityField = value;
            }
        }
        
        public string rxDateFilled {
            get {
                return this.rxDateFilledField;
            }
            set {
                this.rxDateFilledField = value;
            }
        }
        
        public string rxTimeFilled {
            get {
                return this.rxTimeFilledField;
            }
            set {
                this.rxTimeFilledField = value;
            }
        }
        
        public string rxRefillsRemain {
            get {
                return this.rxRefillsRemainField;
            }
            set {
                this.rxRefillsRemainField = value;
            }
        }
        
        public string rxCautionMsg {
            get {
                return this.rxCautionMsgField;
            }
            set {
                this.rxCautionMsgField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.pharmacy-services.example/SOAP/HBSWS/NotifyEvent")]
    public partial class drugInfoType {
        
        private string drgIdField;
        
        private string drgNameField;
        
        private string drgNDCField;
        
        private string drgFormField;
        
        private string drgStrengthField;
        
        private string drgUnitsField;
        
        private string drgNarcoticCodeField;
        
        private string drgAHFSField;
        
        private string drgSideEffectField;
        
        public string drgId {
            get {
                return this.drgIdField;
            }
            set {
                this.drgIdField = value;
            }
        }
        
        public string drgName {
            get {
                return this.drgNameField;
            }
            set {
                this.drgNameField = value;
            }
        }
        
        public string drgNDC {
            get {
                return this.drgNDCField;
            }
            set {
                this.drgNDCField = value;
            }
        }
        
        public string drgForm {
            get {
                return this.drgFormField;
            }
            set {
                this.drgFormField = value;
            }
        }
        
        public string drgStrength {
            get {
                return this.drgStrengthField;
            }
            set {
                this.drgStrengthField = value;
            }
        }
        
        public string drgUnits {
            get {
                return this.drgUnitsField;
            }
            set {
                this.drgUnitsField = value;
            }
        }
        
        public string drgNarcoticCode {
            get {
                return this.drgNarcoticCodeField;
            }
            set {
                this.drgNarcoticCodeField = value;
            }
        }
        
        public string drgAHFS {
            get {
                return this.drgAHFSField;
            }
            set {
                this.drgAHFSField = value;
            }
        }
        
        public string drgSideEffect {
            get {
                return this.drgSideEffectField;
            }
            set {
                this.drgSideEffectField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.pharmacy-services.example/SOAP/HBSWS/NotifyEvent")]
    public partial class doctorInfoType {
        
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
        
        public string dtrId {
            get {
                return this.dtrIdField;
            }
            set {
                this.dtrIdField = value;
            }
        }
        
        public string dtrFName {
            get {
                return this.dtrFNameField;
            }
            set {
                this.dtrFNameField = value;
            }
        }
        
        public string dtrLName {
            get {
                return this.dtrLNameField;
            }
            set {
                this.dtrLNameField = value;
            }
        }
        
        public string dtrDEA {
            get {
                return this.dtrDEAField;
            }
            set {
                this.dtrDEAField = value;
            }
        }
        
        public string dtrPhone {
            get {
                return this.dtrPhoneField;
            }
            set {
                this.dtrPhoneField = value;
            }
        }
        
        public string dtrFAX {
            get {
                return this.dtrFAXField;
            }
            set {
                this.dtrFAXField = value;
            }
        }
        
        public string dtrAddress1 {
            get {
                return this.dtrAddress1Field;
            }
            set {
                this.dtrAddress1Field = value;
            }
        }
        
        public string dtrAddress2 {
            get {
                return this.dtrAddress2Field;
            }
            set {
                this.dtrAddress2Field = value;
            }
        }
        
        public string dtrCity {
            get {
                return this.dtrCityField;
            }
            set {
                this.dtrCityField = value;
            }
        }
        
        public string dtrState {
            get {
                return this.dtrStateField;
            }
            set {
                this.dtrStateField = value;
            }
        }
        
        public string dtrZip {
            get {
                return this.dtrZipField;
            }
            set {
                this.dtrZipField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.pharmacy-services.example/SOAP/HBSWS/NotifyEvent")]
    public partial class commentInfoType {
        
        private string patCommentField;
        
        public string patComment {
            get {
                return this.patCommentField;
            }
            set {
                this.patCommentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://ftp.pharmacy-services.example/SOAP/HBSWS/NotifyEvent")]
    public partial class allergyInfoType {
        
        private string patAllergyField;
        
        public string patAllergy {
            get {
                return this.patAllergyField;
            }
            set {
                this.patAllergyField = value;
            }
        }
    }
}
