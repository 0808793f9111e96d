using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


#pragma warning disable 1591

namespace GalsaNex.Pharmacy.DataProvider.ZENVORIA.NHWeb {
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NHWEB_Binding", Namespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
    public class NHWEB_Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback zenvoria_nhweb_api_versionOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_loginOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_logoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_userOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_nh_optionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_patient_searchOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_patientOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_patient_profileOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_patient_rxOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_patient_ordersOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_patient_coveragesOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_patient_allergiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_patient_commentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_add_patientOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_edit_patientOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_edit_patient_allergiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_edit_patient_commentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_store_foreign_patient_idOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_retrieve_patient_idOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_retrieve_foreign_patient_idOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_doctor_searchOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_doctorOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_doctor_commentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_edit_doctor_commentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_drug_searchOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_drugOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_drug_orderOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_rx_refillOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_patient_orderOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_treatment_templateOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_misc_order_templateOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_order_statusOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_cancel_orderOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_discharge_patientOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_discontinue_rxOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_discontinue_orderOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_get_session_infoOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_error_stringOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_store_foreign_order_idOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_retrieve_order_idOperationCompleted;
        
        private System.Threading.SendOrPostCallback zenvoria_retrieve_foreign_order_idOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public NHWEB_Service() {
            this.Url = global::GalsaNex.Pharmacy.DataProvider.ZENVORIA.Properties.Settings.Default.GalsaNex_Pharmacy_DataProvider_ZENVORIA_NHWeb_NHWEB_Service;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event zenvoria_nhweb_api_versionCompletedEventHandler zenvoria_nhweb_api_versionCompleted;
        
        public event zenvoria_loginCompletedEventHandler zenvoria_loginCompleted;
        
        public event zenvoria_logoutCompletedEventHandler zenvoria_logoutCompleted;
        
        public event zenvoria_get_userCompletedEventHandler zenvoria_get_userCompleted;
        
        public event zenvoria_get_nh_optionsCompletedEventHandler zenvoria_get_nh_optionsCompleted;
        
        public event zenvoria_patient_searchCompletedEventHandler zenvoria_patient_searchCompleted;
        
        public event zenvoria_get_patientCompletedEventHandler zenvoria_get_patientCompleted;
        
        public event zenvoria_get_patient_profileCompletedEventHandler zenvoria_get_patient_profileCompleted;
        
        public event zenvoria_get_patient_rxCompletedEventHandler zenvoria_get_patient_rxCompleted;
        
        public event zenvoria_get_patient_ordersCompletedEventHandler zenvoria_get_patient_ordersCompleted;
        
        public event zenvoria_get_patient_coveragesCompletedEventHandler zenvoria_get_patient_coveragesCompleted;
        
        public event zenvoria_get_patient_allergiesCompletedEventHandler zenvoria_get_patient_allergiesCompleted;
        
        public event zenvoria_get_patient_commentsCompletedEventHandler zenvoria_get_patient_commentsCompleted;
        
        public event zenvoria_add_patientCompletedEventHandler zenvoria_add_patientCompleted;
        
        public event zenvoria_edit_patientCompletedEventHandler zenvoria_edit_patientCompleted;
        
        public event zenvoria_edit_patient_allergiesCompletedEventHandler zenvoria_edit_patient_allergiesCompleted;
        
        public event zenvoria_edit_patient_commentsCompletedEventHandler zenvoria_edit_patient_commentsCompleted;
        
        public event zenvoria_store_foreign_patient_idCompletedEventHandler zenvoria_store_foreign_patient_idCompleted;
        
        public event zenvoria_retrieve_patient_idCompletedEventHandler zenvoria_retrieve_patient_idCompleted;
        
        public event zenvoria_retrieve_foreign_patient_idCompletedEventHandler zenvoria_retrieve_foreign_patient_idCompleted;
        
        public event zenvoria_doctor_searchCompletedEventHandler zenvoria_doctor_searchCompleted;
        
        public event zenvoria_get_doctorCompletedEventHandler zenvoria_get_doctorCompleted;
        
        public event zenvoria_get_doctor_commentsCompletedEventHandler zenvoria_get_doctor_commentsCompleted;
        
        public event zenvoria_edit_doctor_commentsCompletedEventHandler zenvoria_edit_doctor_commentsCompleted;
        
        public event zenvoria_drug_searchCompletedEventHandler zenvoria_drug_searchCompleted;
        
        public event zenvoria_get_drugCompletedEventHandler zenvoria_get_drugCompleted;
        
        public event zenvoria_drug_orderCompletedEventHandler zenvoria_drug_orderCompleted;
        
        public event zenvoria_rx_refillCompletedEventHandler zenvoria_rx_refillCompleted;
        
        public event zenvoria_patient_orderCompletedEventHandler zenvoria_patient_orderCompleted;
        
        public event zenvoria_get_treatment_templateCompletedEventHandler zenvoria_get_treatment_templateCompleted;
        
        public event zenvoria_get_misc_order_templateCompletedEventHandler zenvoria_get_misc_order_templateCompleted;
        
        public event zenvoria_get_order_statusCompletedEventHandler zenvoria_get_order_statusCompleted;
        
        public event zenvoria_cancel_orderCompletedEventHandler zenvoria_cancel_orderCompleted;
        
        public event zenvoria_discharge_patientCompletedEventHandler zenvoria_discharge_patientCompleted;
        
        public event zenvoria_discontinue_rxCompletedEventHandler zenvoria_discontinue_rxCompleted;
        
        public event zenvoria_discontinue_orderCompletedEventHandler zenvoria_discontinue_orderCompleted;
        
        public event zenvoria_get_session_infoCompletedEventHandler zenvoria_get_session_infoCompleted;
        
        public event zenvoria_error_stringCompletedEventHandler zenvoria_error_stringCompleted;
        
        public event zenvoria_store_foreign_order_idCompletedEventHandler zenvoria_store_foreign_order_idCompleted;
        
        public event zenvoria_retrieve_order_idCompletedEventHandler zenvoria_retrieve_order_idCompleted;
        
        public event zenvoria_retrieve_foreign_order_idCompletedEventHandler zenvoria_retrieve_foreign_order_idCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_nhweb_api_version", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_nhweb_api_version(out string version) {
            object[] results = this.Invoke("zenvoria_nhweb_api_version", new object[0]);
            version = ((string)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_nhweb_api_versionAsync() {
            this.zenvoria_nhweb_api_versionAsync(null);
        }
        
        public void zenvoria_nhweb_api_versionAsync(object userState) {
            if ((this.zenvoria_nhweb_api_versionOperationCompleted == null)) {
                this.zenvoria_nhweb_api_versionOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_nhweb_api_versionOperationCompleted);
            }
            this.InvokeAsync("zenvoria_nhweb_api_version", new object[0], this.zenvoria_nhweb_api_versionOperationCompleted, userState);
        }
        
        private void Onhbs_nhweb_api_versionOperationCompleted(object arg) {
            if ((this.zenvoria_nhweb_api_versionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_nhweb_api_versionCompleted(this, new zenvoria_nhweb_api_versionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_login", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_login(string username, string password, string nhcode, string stationId, out string sessionId) {
            object[] results = this.Invoke("zenvoria_login", new object[] {
                        username,
                        password,
                        nhcode,
                        stationId});
            sessionId = ((string)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_loginAsync(string username, string password, string nhcode, string stationId) {
            this.zenvoria_loginAsync(username, password, nhcode, stationId, null);
        }
        
        public void zenvoria_loginAsync(string username, string password, string nhcode, string stationId, object userState) {
            if ((this.zenvoria_loginOperationCompleted == null)) {
                this.zenvoria_loginOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_loginOperationCompleted);
            }
            this.InvokeAsync("zenvoria_login", new object[] {
                        username,
                        password,
                        nhcode,
                        stationId}, this.zenvoria_loginOperationCompleted, userState);
        }
        
        private void Onhbs_loginOperationCompleted(object arg) {
            if ((this.zenvoria_loginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_loginCompleted(this, new zenvoria_loginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_logout", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_logout(string sessionId) {
            object[] results = this.Invoke("zenvoria_logout", new object[] {
                        sessionId});
            return ((long)(results[0]));
        }
        
        public void zenvoria_logoutAsync(string sessionId) {
            this.zenvoria_logoutAsync(sessionId, null);
        }
        
        public void zenvoria_logoutAsync(string sessionId, object userState) {
            if ((this.zenvoria_logoutOperationCompleted == null)) {
                this.zenvoria_logoutOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_logoutOperationCompleted);
            }
            this.InvokeAsync("zenvoria_logout", new object[] {
                        sessionId}, this.zenvoria_logoutOperationCompleted, userState);
        }
        
        private void Onhbs_logoutOperationCompleted(object arg) {
            if ((this.zenvoria_logoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_logoutCompleted(this, new zenvoria_logoutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_user", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_user(string sessionId, string username, out userDescType userDesc) {
            object[] results = this.Invoke("zenvoria_get_user", new object[] {
                        sessionId,
                        username});
            userDesc = ((userDescType)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_userAsync(string sessionId, string username) {
            this.zenvoria_get_userAsync(sessionId, username, null);
        }
        
        public void zenvoria_get_userAsync(string sessionId, string username, object userState) {
            if ((this.zenvoria_get_userOperationCompleted == null)) {
                this.zenvoria_get_userOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_userOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_user", new object[] {
                        sessionId,
                        username}, this.zenvoria_get_userOperationCompleted, userState);
        }
        
        private void Onhbs_get_userOperationCompleted(object arg) {
            if ((this.zenvoria_get_userCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_userCompleted(this, new zenvoria_get_userCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_nh_options", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_nh_options(string sessionId, out nhOptDescType nhOptDesc) {
            object[] results = this.Invoke("zenvoria_get_nh_options", new object[] {
                        sessionId});
            nhOptDesc = ((nhOptDescType)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_nh_optionsAsync(string sessionId) {
            this.zenvoria_get_nh_optionsAsync(sessionId, null);
        }
        
        public void zenvoria_get_nh_optionsAsync(string sessionId, object userState) {
            if ((this.zenvoria_get_nh_optionsOperationCompleted == null)) {
                this.zenvoria_get_nh_optionsOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_nh_optionsOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_nh_options", new object[] {
                        sessionId}, this.zenvoria_get_nh_optionsOperationCompleted, userState);
        }
        
        private void Onhbs_get_nh_optionsOperationCompleted(object arg) {
            if ((this.zenvoria_get_nh_optionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_nh_optionsCompleted(this, new zenvoria_get_nh_optionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_patient_search", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_patient_search(string sessionId, string searchString, long options, out ulong count, out patDescArrayType patDescArray) {
            object[] results = this.Invoke("zenvoria_patient_search", new object[] {
                        sessionId,
                        searchString,
                        options});
            count = ((ulong)(results[1]));
            patDescArray = ((patDescArrayType)(results[2]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_patient_searchAsync(string sessionId, string searchString, long options) {
            this.zenvoria_patient_searchAsync(sessionId, searchString, options, null);
        }
        
        public void zenvoria_patient_searchAsync(string sessionId, string searchString, long options, object userState) {
            if ((this.zenvoria_patient_searchOperationCompleted == null)) {
                this.zenvoria_patient_searchOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_patient_searchOperationCompleted);
            }
            this.InvokeAsync("zenvoria_patient_search", new object[] {
                        sessionId,
                        searchString,
                        options}, this.zenvoria_patient_searchOperationCompleted, userState);
        }
        
        private void Onhbs_patient_searchOperationCompleted(object arg) {
            if ((this.zenvoria_patient_searchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_patient_searchCompleted(this, new zenvoria_patient_searchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_patient", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_patient(string sessionId, string patId, long options, out patDescType patDesc) {
            object[] results = this.Invoke("zenvoria_get_patient", new object[] {
                        sessionId,
                        patId,
                        options});
            patDesc = ((patDescType)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_patientAsync(string sessionId, string patId, long options) {
            this.zenvoria_get_patientAsync(sessionId, patId, options, null);
        }
        
        public void zenvoria_get_patientAsync(string sessionId, string patId, long options, object userState) {
            if ((this.zenvoria_get_patientOperationCompleted == null)) {
                this.zenvoria_get_patientOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_patientOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_patient", new object[] {
                        sessionId,
                        patId,
                        options}, this.zenvoria_get_patientOperationCompleted, userState);
        }
        
        private void Onhbs_get_patientOperationCompleted(object arg) {
            if ((this.zenvoria_get_patientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_patientCompleted(this, new zenvoria_get_patientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_patient_profile", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_patient_profile(string sessionId, string patId, long options, out ulong count, out rxDescArrayType rxDescArray) {
            object[] results = this.Invoke("zenvoria_get_patient_profile", new object[] {
                        sessionId,
                        patId,
                        options});
            count = ((ulong)(results[1]));
            rxDescArray = ((rxDescArrayType)(results[2]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_patient_profileAsync(string sessionId, string patId, long options) {
            this.zenvoria_get_patient_profileAsync(sessionId, patId, options, null);
        }
        
        public void zenvoria_get_patient_profileAsync(string sessionId, string patId, long options, object userState) {
            if ((this.zenvoria_get_patient_profileOperationCompleted == null)) {
                this.zenvoria_get_patient_profileOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_patient_profileOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_patient_profile", new object[] {
                        sessionId,
                        patId,
                        options}, this.zenvoria_get_patient_profileOperationCompleted, userState);
        }
        
        private void Onhbs_get_patient_profileOperationCompleted(object arg) {
            if ((this.zenvoria_get_patient_profileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_patient_profileCompleted(this, new zenvoria_get_patient_profileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_patient_rx", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_patient_rx(string sessionId, string patId, string storeId, string rxId, long options, out rxDescType rxDesc) {
            object[] results = this.Invoke("zenvoria_get_patient_rx", new object[] {
                        sessionId,
                        patId,
                        storeId,
                        rxId,
                        options});
            rxDesc = ((rxDescType)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_patient_rxAsync(string sessionId, string patId, string storeId, string rxId, long options) {
            this.zenvoria_get_patient_rxAsync(sessionId, patId, storeId, rxId, options, null);
        }
        
        public void zenvoria_get_patient_rxAsync(string sessionId, string patId, string storeId, string rxId, long options, object userState) {
            if ((this.zenvoria_get_patient_rxOperationCompleted == null)) {
                this.zenvoria_get_patient_rxOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_patient_rxOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_patient_rx", new object[] {
                        sessionId,
                        patId,
                        storeId,
                        rxId,
                        options}, this.zenvoria_get_patient_rxOperationCompleted, userState);
        }
        
        private void Onhbs_get_patient_rxOperationCompleted(object arg) {
            if ((this.zenvoria_get_patient_rxCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_patient_rxCompleted(this, new zenvoria_get_patient_rxCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_patient_orders", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_patient_orders(string sessionId, string patId, long options, out ulong trCount, out trDescArrayType trDescArray, out ulong moCount, out moDescArrayType moDescArray) {
            object[] results = this.Invoke("zenvoria_get_patient_orders", new object[] {
                        sessionId,
                        patId,
                        options});
            trCount = ((ulong)(results[1]));
            trDescArray = ((trDescArrayType)(results[2]));
            moCount = ((ulong)(results[3]));
            moDescArray = ((moDescArrayType)(results[4]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_patient_ordersAsync(string sessionId, string patId, long options) {
            this.zenvoria_get_patient_ordersAsync(sessionId, patId, options, null);
        }
        
        public void zenvoria_get_patient_ordersAsync(string sessionId, string patId, long options, object userState) {
            if ((this.zenvoria_get_patient_ordersOperationCompleted == null)) {
                this.zenvoria_get_patient_ordersOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_patient_ordersOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_patient_orders", new object[] {
                        sessionId,
                        patId,
                        options}, this.zenvoria_get_patient_ordersOperationCompleted, userState);
        }
        
        private void Onhbs_get_patient_ordersOperationCompleted(object arg) {
            if ((this.zenvoria_get_patient_ordersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_patient_ordersCompleted(this, new zenvoria_get_patient_ordersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_patient_coverages", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_patient_coverages(string sessionId, string patId, long options, out ulong count, out patCoverageDescArrayType patCoverageDescArray) {
            object[] results = this.Invoke("zenvoria_get_patient_coverages", new object[] {
                        sessionId,
                        patId,
                        options});
            count = ((ulong)(results[1]));
            patCoverageDescArray = ((patCoverageDescArrayType)(results[2]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_patient_coveragesAsync(string sessionId, string patId, long options) {
            this.zenvoria_get_patient_coveragesAsync(sessionId, patId, options, null);
        }
        
        public void zenvoria_get_patient_coveragesAsync(string sessionId, string patId, long options, object userState) {
            if ((this.zenvoria_get_patient_coveragesOperationCompleted == null)) {
                this.zenvoria_get_patient_coveragesOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_patient_coveragesOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_patient_coverages", new object[] {
                        sessionId,
                        patId,
                        options}, this.zenvoria_get_patient_coveragesOperationCompleted, userState);
        }
        
        private void Onhbs_get_patient_coveragesOperationCompleted(object arg) {
            if ((this.zenvoria_get_patient_coveragesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_patient_coveragesCompleted(this, new zenvoria_get_patient_coveragesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_patient_allergies", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_patient_allergies(string sessionId, string patId, long options, out ulong count, out patAllergyDescArrayType patAllergyDescArray) {
            object[] results = this.Invoke("zenvoria_get_patient_allergies", new object[] {
                        sessionId,
                        patId,
                        options});
            count = ((ulong)(results[1]));
            patAllergyDescArray = ((patAllergyDescArrayType)(results[2]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_patient_allergiesAsync(string sessionId, string patId, long options) {
            this.zenvoria_get_patient_allergiesAsync(sessionId, patId, options, null);
        }
        
        public void zenvoria_get_patient_allergiesAsync(string sessionId, string patId, long options, object userState) {
            if ((this.zenvoria_get_patient_allergiesOperationCompleted == null)) {
                this.zenvoria_get_patient_allergiesOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_patient_allergiesOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_patient_allergies", new object[] {
                        sessionId,
                        patId,
                        options}, this.zenvoria_get_patient_allergiesOperationCompleted, userState);
        }
        
        private void Onhbs_get_patient_allergiesOperationCompleted(object arg) {
            if ((this.zenvoria_get_patient_allergiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_patient_allergiesCompleted(this, new zenvoria_get_patient_allergiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_patient_comments", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_patient_comments(string sessionId, string patId, long options, out ulong count, out patCommentDescArrayType patCommentDescArray) {
            object[] results = this.Invoke("zenvoria_get_patient_comments", new object[] {
                        sessionId,
                        patId,
                        options});
            count = ((ulong)(results[1]));
            patCommentDescArray = ((patCommentDescArrayType)(results[2]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_patient_commentsAsync(string sessionId, string patId, long options) {
            this.zenvoria_get_patient_commentsAsync(sessionId, patId, options, null);
        }
        
        public void zenvoria_get_patient_commentsAsync(string sessionId, string patId, long options, object userState) {
            if ((this.zenvoria_get_patient_commentsOperationCompleted == null)) {
                this.zenvoria_get_patient_commentsOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_patient_commentsOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_patient_comments", new object[] {
                        sessionId,
                        patId,
                        options}, this.zenvoria_get_patient_commentsOperationCompleted, userState);
        }
        
        private void Onhbs_get_patient_commentsOperationCompleted(object arg) {
            if ((this.zenvoria_get_patient_commentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_patient_commentsCompleted(this, new zenvoria_get_patient_commentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_add_patient", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_add_patient(string sessionId, patDescType patDesc, out string patId) {
            object[] results = this.Invoke("zenvoria_add_patient", new object[] {
                        sessionId,
                        patDesc});
            patId = ((string)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_add_patientAsync(string sessionId, patDescType patDesc) {
            this.zenvoria_add_patientAsync(sessionId, patDesc, null);
        }
        
        public void zenvoria_add_patientAsync(string sessionId, patDescType patDesc, object userState) {
            if ((this.zenvoria_add_patientOperationCompleted == null)) {
                this.zenvoria_add_patientOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_add_patientOperationCompleted);
            }
            this.InvokeAsync("zenvoria_add_patient", new object[] {
                        sessionId,
                        patDesc}, this.zenvoria_add_patientOperationCompleted, userState);
        }
        
        private void Onhbs_add_patientOperationCompleted(object arg) {
            if ((this.zenvoria_add_patientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_add_patientCompleted(this, new zenvoria_add_patientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_edit_patient", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_edit_patient(string sessionId, string patId, patDescType patDesc) {
            object[] results = this.Invoke("zenvoria_edit_patient", new object[] {
                        sessionId,
                        patId,
                        patDesc});
            return ((long)(results[0]));
        }
        
        public void zenvoria_edit_patientAsync(string sessionId, string patId, patDescType patDesc) {
            this.zenvoria_edit_patientAsync(sessionId, patId, patDesc, null);
        }
        
        public void zenvoria_edit_patientAsync(string sessionId, string patId, patDescType patDesc, object userState) {
            if ((this.zenvoria_edit_patientOperationCompleted == null)) {
                this.zenvoria_edit_patientOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_edit_patientOperationCompleted);
            }
            this.InvokeAsync("zenvoria_edit_patient", new object[] {
                        sessionId,
                        patId,
                        patDesc}, this.zenvoria_edit_patientOperationCompleted, userState);
        }
        
        private void Onhbs_edit_patientOperationCompleted(object arg) {
            if ((this.zenvoria_edit_patientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_edit_patientCompleted(this, new zenvoria_edit_patientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_edit_patient_allergies", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_edit_patient_allergies(string sessionId, string patId, ulong count, patAllergyDescArrayType patAllergyDescArray) {
            object[] results = this.Invoke("zenvoria_edit_patient_allergies", new object[] {
                        sessionId,
                        patId,
                        count,
                        patAllergyDescArray});
            return ((long)(results[0]));
        }
        
        public void zenvoria_edit_patient_allergiesAsync(string sessionId, string patId, ulong count, patAllergyDescArrayType patAllergyDescArray) {
            this.zenvoria_edit_patient_allergiesAsync(sessionId, patId, count, patAllergyDescArray, null);
        }
        
        public void zenvoria_edit_patient_allergiesAsync(string sessionId, string patId, ulong count, patAllergyDescArrayType patAllergyDescArray, object userState) {
            if ((this.zenvoria_edit_patient_allergiesOperationCompleted == null)) {
                this.zenvoria_edit_patient_allergiesOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_edit_patient_allergiesOperationCompleted);
            }
            this.InvokeAsync("zenvoria_edit_patient_allergies", new object[] {
                        sessionId,
                        patId,
                        count,
                        patAllergyDescArray}, this.zenvoria_edit_patient_allergiesOperationCompleted, userState);
        }
        
        private void Onhbs_edit_patient_allergiesOperationCompleted(object arg) {
            if ((this.zenvoria_edit_patient_allergiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_edit_patient_allergiesCompleted(this, new zenvoria_edit_patient_allergiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_edit_patient_comments", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_edit_patient_comments(string sessionId, string patId, ulong count, patCommentDescArrayType patCommentDescArray) {
            object[] results = this.Invoke("zenvoria_edit_patient_comments", new object[] {
                        sessionId,
                        patId,
                        count,
                        patCommentDescArray});
            return ((long)(results[0]));
        }
        
        public void zenvoria_edit_patient_commentsAsync(string sessionId, string patId, ulong count, patCommentDescArrayType patCommentDescArray) {
            this.zenvoria_edit_patient_commentsAsync(sessionId, patId, count, patCommentDescArray, null);
        }
        
        public void zenvoria_edit_patient_commentsAsync(string sessionId, string patId, ulong count, patCommentDescArrayType patCommentDescArray, object userState) {
            if ((this.zenvoria_edit_patient_commentsOperationCompleted == null)) {
                this.zenvoria_edit_patient_commentsOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_edit_patient_commentsOperationCompleted);
            }
            this.InvokeAsync("zenvoria_edit_patient_comments", new object[] {
                        sessionId,
                        patId,
                        count,
                        patCommentDescArray}, this.zenvoria_edit_patient_commentsOperationCompleted, userState);
        }
        
        private void Onhbs_edit_patient_commentsOperationCompleted(object arg) {
            if ((this.zenvoria_edit_patient_commentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_edit_patient_commentsCompleted(this, new zenvoria_edit_patient_commentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_store_foreign_patient_id", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_store_foreign_patient_id(string sessionId, string patId, string foreignPatId, string foreignPatText) {
            object[] results = this.Invoke("zenvoria_store_foreign_patient_id", new object[] {
                        sessionId,
                        patId,
                        foreignPatId,
                        foreignPatText});
            return ((long)(results[0]));
        }
        
        public void zenvoria_store_foreign_patient_idAsync(string sessionId, string patId, string foreignPatId, string foreignPatText) {
            this.zenvoria_store_foreign_patient_idAsync(sessionId, patId, foreignPatId, foreignPatText, null);
        }
        
        public void zenvoria_store_foreign_patient_idAsync(string sessionId, string patId, string foreignPatId, string foreignPatText, object userState) {
            if ((this.zenvoria_store_foreign_patient_idOperationCompleted == null)) {
                this.zenvoria_store_foreign_patient_idOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_store_foreign_patient_idOperationCompleted);
            }
            this.InvokeAsync("zenvoria_store_foreign_patient_id", new object[] {
                        sessionId,
                        patId,
                        foreignPatId,
                        foreignPatText}, this.zenvoria_store_foreign_patient_idOperationCompleted, userState);
        }
        
        private void Onhbs_store_foreign_patient_idOperationCompleted(object arg) {
            if ((this.zenvoria_store_foreign_patient_idCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_store_foreign_patient_idCompleted(this, new zenvoria_store_foreign_patient_idCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_retrieve_patient_id", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_retrieve_patient_id(string sessionId, string foreignPatId, out string patId, out string foreignPatText) {
            object[] results = this.Invoke("zenvoria_retrieve_patient_id", new object[] {
                        sessionId,
                        foreignPatId});
            patId = ((string)(results[1]));
            foreignPatText = ((string)(results[2]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_retrieve_patient_idAsync(string sessionId, string foreignPatId) {
            this.zenvoria_retrieve_patient_idAsync(sessionId, foreignPatId, null);
        }
        
        public void zenvoria_retrieve_patient_idAsync(string sessionId, string foreignPatId, object userState) {
            if ((this.zenvoria_retrieve_patient_idOperationCompleted == null)) {
                this.zenvoria_retrieve_patient_idOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_retrieve_patient_idOperationCompleted);
            }
            this.InvokeAsync("zenvoria_retrieve_patient_id", new object[] {
                        sessionId,
                        foreignPatId}, this.zenvoria_retrieve_patient_idOperationCompleted, userState);
        }
        
        private void Onhbs_retrieve_patient_idOperationCompleted(object arg) {
            if ((this.zenvoria_retrieve_patient_idCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_retrieve_patient_idCompleted(this, new zenvoria_retrieve_patient_idCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_retrieve_foreign_patient_id", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_retrieve_foreign_patient_id(string sessionId, string patId, out string foreignPatId, out string foreignPatText) {
            object[] results = this.Invoke("zenvoria_retrieve_foreign_patient_id", new object[] {
                        sessionId,
                        patId});
            foreignPatId = ((string)(results[1]));
            foreignPatText = ((string)(results[2]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_retrieve_foreign_patient_idAsync(string sessionId, string patId) {
            this.zenvoria_retrieve_foreign_patient_idAsync(sessionId, patId, null);
        }
        
        public void zenvoria_retrieve_foreign_patient_idAsync(string sessionId, string patId, object userState) {
            if ((this.zenvoria_retrieve_foreign_patient_idOperationCompleted == null)) {
                this.zenvoria_retrieve_foreign_patient_idOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_retrieve_foreign_patient_idOperationCompleted);
            }
            this.InvokeAsync("zenvoria_retrieve_foreign_patient_id", new object[] {
                        sessionId,
                        patId}, this.zenvoria_retrieve_foreign_patient_idOperationCompleted, userState);
        }
        
        private void Onhbs_retrieve_foreign_patient_idOperationCompleted(object arg) {
            if ((this.zenvoria_retrieve_foreign_patient_idCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_retrieve_foreign_patient_idCompleted(this, new zenvoria_retrieve_foreign_patient_idCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_doctor_search", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_doctor_search(string sessionId, string searchString, long options, out ulong count, out dtrDescArrayType dtrDescArray) {
            object[] results = this.Invoke("zenvoria_doctor_search", new object[] {
                        sessionId,
                        searchString,
                        options});
            count = ((ulong)(results[1]));
            dtrDescArray = ((dtrDescArrayType)(results[2]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_doctor_searchAsync(string sessionId, string searchString, long options) {
            this.zenvoria_doctor_searchAsync(sessionId, searchString, options, null);
        }
        
        public void zenvoria_doctor_searchAsync(string sessionId, string searchString, long options, object userState) {
            if ((this.zenvoria_doctor_searchOperationCompleted == null)) {
                this.zenvoria_doctor_searchOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_doctor_searchOperationCompleted);
            }
            this.InvokeAsync("zenvoria_doctor_search", new object[] {
                        sessionId,
                        searchString,
                        options}, this.zenvoria_doctor_searchOperationCompleted, userState);
        }
        
        private void Onhbs_doctor_searchOperationCompleted(object arg) {
            if ((this.zenvoria_doctor_searchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_doctor_searchCompleted(this, new zenvoria_doctor_searchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_doctor", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_doctor(string sessionId, string dtrId, long options, out dtrDescType dtrDesc) {
            object[] results = this.Invoke("zenvoria_get_doctor", new object[] {
                        sessionId,
                        dtrId,
                        options});
            dtrDesc = ((dtrDescType)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_doctorAsync(string sessionId, string dtrId, long options) {
            this.zenvoria_get_doctorAsync(sessionId, dtrId, options, null);
        }
        
        public void zenvoria_get_doctorAsync(string sessionId, string dtrId, long options, object userState) {
            if ((this.zenvoria_get_doctorOperationCompleted == null)) {
                this.zenvoria_get_doctorOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_doctorOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_doctor", new object[] {
                        sessionId,
                        dtrId,
                        options}, this.zenvoria_get_doctorOperationCompleted, userState);
        }
        
        private void Onhbs_get_doctorOperationCompleted(object arg) {
            if ((this.zenvoria_get_doctorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_doctorCompleted(this, new zenvoria_get_doctorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_doctor_comments", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_doctor_comments(string sessionId, string dtrId, long options, out ulong count, out dtrCommentDescArrayType dtrCommentDescArray) {
            object[] results = this.Invoke("zenvoria_get_doctor_comments", new object[] {
                        sessionId,
                        dtrId,
                        options});
            count = ((ulong)(results[1]));
            dtrCommentDescArray = ((dtrCommentDescArrayType)(results[2]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_doctor_commentsAsync(string sessionId, string dtrId, long options) {
            this.zenvoria_get_doctor_commentsAsync(sessionId, dtrId, options, null);
        }
        
        public void zenvoria_get_doctor_commentsAsync(string sessionId, string dtrId, long options, object userState) {
            if ((this.zenvoria_get_doctor_commentsOperationCompleted == null)) {
                this.zenvoria_get_doctor_commentsOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_doctor_commentsOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_doctor_comments", new object[] {
                        sessionId,
                        dtrId,
                        options}, this.zenvoria_get_doctor_commentsOperationCompleted, userState);
        }
        
        private void Onhbs_get_doctor_commentsOperationCompleted(object arg) {
            if ((this.zenvoria_get_doctor_commentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_doctor_commentsCompleted(this, new zenvoria_get_doctor_commentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_edit_doctor_comments", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_edit_doctor_comments(string sessionId, string dtrId, ulong count, dtrCommentDescArrayType dtrCommentDescArray) {
            object[] results = this.Invoke("zenvoria_edit_doctor_comments", new object[] {
                        sessionId,
                        dtrId,
                        count,
                        dtrCommentDescArray});
            return ((long)(results[0]));
        }
        
        public void zenvoria_edit_doctor_commentsAsync(string sessionId, string dtrId, ulong count, dtrCommentDescArrayType dtrCommentDescArray) {
            this.zenvoria_edit_doctor_commentsAsync(sessionId, dtrId, count, dtrCommentDescArray, null);
        }
        
        public void zenvoria_edit_doctor_commentsAsync(string sessionId, string dtrId, ulong count, dtrCommentDescArrayType dtrCommentDescArray, object userState) {
            if ((this.zenvoria_edit_doctor_commentsOperationCompleted == null)) {
                this.zenvoria_edit_doctor_commentsOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_edit_doctor_commentsOperationCompleted);
            }
            this.InvokeAsync("zenvoria_edit_doctor_comments", new object[] {
                        sessionId,
                        dtrId,
                        count,
                        dtrCommentDescArray}, this.zenvoria_edit_doctor_commentsOperationCompleted, userState);
        }
        
        private void Onhbs_edit_doctor_commentsOperationCompleted(object arg) {
            if ((this.zenvoria_edit_doctor_commentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_edit_doctor_commentsCompleted(this, new zenvoria_edit_doctor_commentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_drug_search", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_drug_search(string sessionId, string searchString, long options, out ulong count, out drgDescArrayType drgDescArray) {
            object[] results = this.Invoke("zenvoria_drug_search", new object[] {
                        sessionId,
                        searchString,
                        options});
            count = ((ulong)(results[1]));
            drgDescArray = ((drgDescArrayType)(results[2]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_drug_searchAsync(string sessionId, string searchString, long options) {
            this.zenvoria_drug_searchAsync(sessionId, searchString, options, null);
        }
        
        public void zenvoria_drug_searchAsync(string sessionId, string searchString, long options, object userState) {
            if ((this.zenvoria_drug_searchOperationCompleted == null)) {
                this.zenvoria_drug_searchOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_drug_searchOperationCompleted);
            }
            this.InvokeAsync("zenvoria_drug_search", new object[] {
                        sessionId,
                        searchString,
                        options}, this.zenvoria_drug_searchOperationCompleted, userState);
        }
        
        private void Onhbs_drug_searchOperationCompleted(object arg) {
            if ((this.zenvoria_drug_searchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_drug_searchCompleted(this, new zenvoria_drug_searchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_drug", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_drug(string sessionId, string drgId, long options, out drgDescType drgDesc) {
            object[] results = this.Invoke("zenvoria_get_drug", new object[] {
                        sessionId,
                        drgId,
                        options});
            drgDesc = ((drgDescType)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_drugAsync(string sessionId, string drgId, long options) {
            this.zenvoria_get_drugAsync(sessionId, drgId, options, null);
        }
        
        public void zenvoria_get_drugAsync(string sessionId, string drgId, long options, object userState) {
            if ((this.zenvoria_get_drugOperationCompleted == null)) {
                this.zenvoria_get_drugOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_drugOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_drug", new object[] {
                        sessionId,
                        drgId,
                        options}, this.zenvoria_get_drugOperationCompleted, userState);
        }
        
        private void Onhbs_get_drugOperationCompleted(object arg) {
            if ((this.zenvoria_get_drugCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_drugCompleted(this, new zenvoria_get_drugCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_drug_order", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_drug_order(string sessionId, string patId, orderDescType orderDesc, out string ordId) {
            object[] results = this.Invoke("zenvoria_drug_order", new object[] {
                        sessionId,
                        patId,
                        orderDesc});
            ordId = ((string)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_drug_orderAsync(string sessionId, string patId, orderDescType orderDesc) {
            this.zenvoria_drug_orderAsync(sessionId, patId, orderDesc, null);
        }
        
        public void zenvoria_drug_orderAsync(string sessionId, string patId, orderDescType orderDesc, object userState) {
            if ((this.zenvoria_drug_orderOperationCompleted == null)) {
                this.zenvoria_drug_orderOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_drug_orderOperationCompleted);
            }
            this.InvokeAsync("zenvoria_drug_order", new object[] {
                        sessionId,
                        patId,
                        orderDesc}, this.zenvoria_drug_orderOperationCompleted, userState);
        }
        
        private void Onhbs_drug_orderOperationCompleted(object arg) {
            if ((this.zenvoria_drug_orderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_drug_orderCompleted(this, new zenvoria_drug_orderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_rx_refill", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_rx_refill(string sessionId, string patId, string dtrId, string storeId, string rxId, string initials, uint quantity, out string ordId) {
            object[] results = this.Invoke("zenvoria_rx_refill", new object[] {
                        sessionId,
                        patId,
                        dtrId,
                        storeId,
                        rxId,
                        initials,
                        quantity});
            ordId = ((string)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_rx_refillAsync(string sessionId, string patId, string dtrId, string storeId, string rxId, string initials, uint quantity) {
            this.zenvoria_rx_refillAsync(sessionId, patId, dtrId, storeId, rxId, initials, quantity, null);
        }
        
        public void zenvoria_rx_refillAsync(string sessionId, string patId, string dtrId, string storeId, string rxId, string initials, uint quantity, object userState) {
            if ((this.zenvoria_rx_refillOperationCompleted == null)) {
                this.zenvoria_rx_refillOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_rx_refillOperationCompleted);
            }
            this.InvokeAsync("zenvoria_rx_refill", new object[] {
                        sessionId,
                        patId,
                        dtrId,
                        storeId,
                        rxId,
                        initials,
                        quantity}, this.zenvoria_rx_refillOperationCompleted, userState);
        }
        
        private void Onhbs_rx_refillOperationCompleted(object arg) {
            if ((this.zenvoria_rx_refillCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_rx_refillCompleted(this, new zenvoria_rx_refillCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_patient_order", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_patient_order(string sessionId, string patId, string dtrId, string initials, string motrCode, moDescType moDesc, trDescType trDesc, out string ordId) {
            object[] results = this.Invoke("zenvoria_patient_order", new object[] {
                        sessionId,
                        patId,
                        dtrId,
                        initials,
                        motrCode,
                        moDesc,
                        trDesc});
            ordId = ((string)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_patient_orderAsync(string sessionId, string patId, string dtrId, string initials, string motrCode, moDescType moDesc, trDescType trDesc) {
            this.zenvoria_patient_orderAsync(sessionId, patId, dtrId, initials, motrCode, moDesc, trDesc, null);
        }
        
        public void zenvoria_patient_orderAsync(string sessionId, string patId, string dtrId, string initials, string motrCode, moDescType moDesc, trDescType trDesc, object userState) {
            if ((this.zenvoria_patient_orderOperationCompleted == null)) {
                this.zenvoria_patient_orderOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_patient_orderOperationCompleted);
            }
            this.InvokeAsync("zenvoria_patient_order", new object[] {
                        sessionId,
                        patId,
                        dtrId,
                        initials,
                        motrCode,
                        moDesc,
                        trDesc}, this.zenvoria_patient_orderOperationCompleted, userState);
        }
        
        private void Onhbs_patient_orderOperationCompleted(object arg) {
            if ((this.zenvoria_patient_orderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_patient_orderCompleted(this, new zenvoria_patient_orderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_treatment_template", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_treatment_template(string sessionId, string templateCode, out trDescType trDesc) {
            object[] results = this.Invoke("zenvoria_get_treatment_template", new object[] {
                        sessionId,
                        templateCode});
            trDesc = ((trDescType)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_treatment_templateAsync(string sessionId, string templateCode) {
            this.zenvoria_get_treatment_templateAsync(sessionId, templateCode, null);
        }
        
        public void zenvoria_get_treatment_templateAsync(string sessionId, string templateCode, object userState) {
            if ((this.zenvoria_get_treatment_templateOperationCompleted == null)) {
                this.zenvoria_get_treatment_templateOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_treatment_templateOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_treatment_template", new object[] {
                        sessionId,
                        templateCode}, this.zenvoria_get_treatment_templateOperationCompleted, userState);
        }
        
        private void Onhbs_get_treatment_templateOperationCompleted(object arg) {
            if ((this.zenvoria_get_treatment_templateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_treatment_templateCompleted(this, new zenvoria_get_treatment_templateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_misc_order_template", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_misc_order_template(string sessionId, string templateCode, out moDescType moDesc) {
            object[] results = this.Invoke("zenvoria_get_misc_order_template", new object[] {
                        sessionId,
                        templateCode});
            moDesc = ((moDescType)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_misc_order_templateAsync(string sessionId, string templateCode) {
            this.zenvoria_get_misc_order_templateAsync(sessionId, templateCode, null);
        }
        
        public void zenvoria_get_misc_order_templateAsync(string sessionId, string templateCode, object userState) {
            if ((this.zenvoria_get_misc_order_templateOperationCompleted == null)) {
                this.zenvoria_get_misc_order_templateOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_misc_order_templateOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_misc_order_template", new object[] {
                        sessionId,
                        templateCode}, this.zenvoria_get_misc_order_templateOperationCompleted, userState);
        }
        
        private void Onhbs_get_misc_order_templateOperationCompleted(object arg) {
            if ((this.zenvoria_get_misc_order_templateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_misc_order_templateCompleted(this, new zenvoria_get_misc_order_templateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_order_status", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_order_status(string sessionId, string ordId, out ordStatDescType ordStatDesc) {
            object[] results = this.Invoke("zenvoria_get_order_status", new object[] {
                        sessionId,
                        ordId});
            ordStatDesc = ((ordStatDescType)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_order_statusAsync(string sessionId, string ordId) {
            this.zenvoria_get_order_statusAsync(sessionId, ordId, null);
        }
        
        public void zenvoria_get_order_statusAsync(string sessionId, string ordId, object userState) {
            if ((this.zenvoria_get_order_statusOperationCompleted == null)) {
                this.zenvoria_get_order_statusOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_order_statusOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_order_status", new object[] {
                        sessionId,
                        ordId}, this.zenvoria_get_order_statusOperationCompleted, userState);
        }
        
        private void Onhbs_get_order_statusOperationCompleted(object arg) {
            if ((this.zenvoria_get_order_statusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_order_statusCompleted(this, new zenvoria_get_order_statusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_cancel_order", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_cancel_order(string sessionId, string ordId, string text) {
            object[] results = this.Invoke("zenvoria_cancel_order", new object[] {
                        sessionId,
                        ordId,
                        text});
            return ((long)(results[0]));
        }
        
        public void zenvoria_cancel_orderAsync(string sessionId, string ordId, string text) {
            this.zenvoria_cancel_orderAsync(sessionId, ordId, text, null);
        }
        
        public void zenvoria_cancel_orderAsync(string sessionId, string ordId, string text, object userState) {
            if ((this.zenvoria_cancel_orderOperationCompleted == null)) {
                this.zenvoria_cancel_orderOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_cancel_orderOperationCompleted);
            }
            this.InvokeAsync("zenvoria_cancel_order", new object[] {
                        sessionId,
                        ordId,
                        text}, this.zenvoria_cancel_orderOperationCompleted, userState);
        }
        
        private void Onhbs_cancel_orderOperationCompleted(object arg) {
            if ((this.zenvoria_cancel_orderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_cancel_orderCompleted(this, new zenvoria_cancel_orderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_discharge_patient", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_discharge_patient(string sessionId, string patId, uint dischargeDate) {
            object[] results = this.Invoke("zenvoria_discharge_patient", new object[] {
                        sessionId,
                        patId,
                        dischargeDate});
            return ((long)(results[0]));
        }
        
        public void zenvoria_discharge_patientAsync(string sessionId, string patId, uint dischargeDate) {
            this.zenvoria_discharge_patientAsync(sessionId, patId, dischargeDate, null);
        }
        
        public void zenvoria_discharge_patientAsync(string sessionId, string patId, uint dischargeDate, object userState) {
            if ((this.zenvoria_discharge_patientOperationCompleted == null)) {
                this.zenvoria_discharge_patientOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_discharge_patientOperationCompleted);
            }
            this.InvokeAsync("zenvoria_discharge_patient", new object[] {
                        sessionId,
                        patId,
                        dischargeDate}, this.zenvoria_discharge_patientOperationCompleted, userState);
        }
        
        private void Onhbs_discharge_patientOperationCompleted(object arg) {
            if ((this.zenvoria_discharge_patientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_discharge_patientCompleted(this, new zenvoria_discharge_patientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_discontinue_rx", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_discontinue_rx(string sessionId, string patId, string storeId, string rxId, uint dcDate) {
            object[] results = this.Invoke("zenvoria_discontinue_rx", new object[] {
                        sessionId,
                        patId,
                        storeId,
                        rxId,
                        dcDate});
            return ((long)(results[0]));
        }
        
        public void zenvoria_discontinue_rxAsync(string sessionId, string patId, string storeId, string rxId, uint dcDate) {
            this.zenvoria_discontinue_rxAsync(sessionId, patId, storeId, rxId, dcDate, null);
        }
        
        public void zenvoria_discontinue_rxAsync(string sessionId, string patId, string storeId, string rxId, uint dcDate, object userState) {
            if ((this.zenvoria_discontinue_rxOperationCompleted == null)) {
                this.zenvoria_discontinue_rxOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_discontinue_rxOperationCompleted);
            }
            this.InvokeAsync("zenvoria_discontinue_rx", new object[] {
                        sessionId,
                        patId,
                        storeId,
                        rxId,
                        dcDate}, this.zenvoria_discontinue_rxOperationCompleted, userState);
        }
        
        private void Onhbs_discontinue_rxOperationCompleted(object arg) {
            if ((this.zenvoria_discontinue_rxCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_discontinue_rxCompleted(this, new zenvoria_discontinue_rxCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_discontinue_order", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_discontinue_order(string sessionId, string patId, string motrCode, string motrId, uint dcDate) {
            object[] results = this.Invoke("zenvoria_discontinue_order", new object[] {
                        sessionId,
                        patId,
                        motrCode,
                        motrId,
                        dcDate});
            return ((long)(results[0]));
        }
        
        public void zenvoria_discontinue_orderAsync(string sessionId, string patId, string motrCode, string motrId, uint dcDate) {
            this.zenvoria_discontinue_orderAsync(sessionId, patId, motrCode, motrId, dcDate, null);
        }
        
        public void zenvoria_discontinue_orderAsync(string sessionId, string patId, string motrCode, string motrId, uint dcDate, object userState) {
            if ((this.zenvoria_discontinue_orderOperationCompleted == null)) {
                this.zenvoria_discontinue_orderOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_discontinue_orderOperationCompleted);
            }
            this.InvokeAsync("zenvoria_discontinue_order", new object[] {
                        sessionId,
                        patId,
                        motrCode,
                        motrId,
                        dcDate}, this.zenvoria_discontinue_orderOperationCompleted, userState);
        }
        
        private void Onhbs_discontinue_orderOperationCompleted(object arg) {
            if ((this.zenvoria_discontinue_orderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_discontinue_orderCompleted(this, new zenvoria_discontinue_orderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_get_session_info", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_get_session_info(string sessionId, out sessInfoDescType sessInfoDesc) {
            object[] results = this.Invoke("zenvoria_get_session_info", new object[] {
                        sessionId});
            sessInfoDesc = ((sessInfoDescType)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_get_session_infoAsync(string sessionId) {
            this.zenvoria_get_session_infoAsync(sessionId, null);
        }
        
        public void zenvoria_get_session_infoAsync(string sessionId, object userState) {
            if ((this.zenvoria_get_session_infoOperationCompleted == null)) {
                this.zenvoria_get_session_infoOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_get_session_infoOperationCompleted);
            }
            this.InvokeAsync("zenvoria_get_session_info", new object[] {
                        sessionId}, this.zenvoria_get_session_infoOperationCompleted, userState);
        }
        
        private void Onhbs_get_session_infoOperationCompleted(object arg) {
            if ((this.zenvoria_get_session_infoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_get_session_infoCompleted(this, new zenvoria_get_session_infoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_error_string", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_error_string(string sessionId, long errorCode, out string description) {
            object[] results = this.Invoke("zenvoria_error_string", new object[] {
                        sessionId,
                        errorCode});
            description = ((string)(results[1]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_error_stringAsync(string sessionId, long errorCode) {
            this.zenvoria_error_stringAsync(sessionId, errorCode, null);
        }
        
        public void zenvoria_error_stringAsync(string sessionId, long errorCode, object userState) {
            if ((this.zenvoria_error_stringOperationCompleted == null)) {
                this.zenvoria_error_stringOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_error_stringOperationCompleted);
            }
            this.InvokeAsync("zenvoria_error_string", new object[] {
                        sessionId,
                        errorCode}, this.zenvoria_error_stringOperationCompleted, userState);
        }
        
        private void Onhbs_error_stringOperationCompleted(object arg) {
            if ((this.zenvoria_error_stringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_error_stringCompleted(this, new zenvoria_error_stringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_store_foreign_order_id", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_store_foreign_order_id(string sessionId, string ordId, string foreignOrdId, string foreignOrdText) {
            object[] results = this.Invoke("zenvoria_store_foreign_order_id", new object[] {
                        sessionId,
                        ordId,
                        foreignOrdId,
                        foreignOrdText});
            return ((long)(results[0]));
        }
        
        public void zenvoria_store_foreign_order_idAsync(string sessionId, string ordId, string foreignOrdId, string foreignOrdText) {
            this.zenvoria_store_foreign_order_idAsync(sessionId, ordId, foreignOrdId, foreignOrdText, null);
        }
        
        public void zenvoria_store_foreign_order_idAsync(string sessionId, string ordId, string foreignOrdId, string foreignOrdText, object userState) {
            if ((this.zenvoria_store_foreign_order_idOperationCompleted == null)) {
                this.zenvoria_store_foreign_order_idOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_store_foreign_order_idOperationCompleted);
            }
            this.InvokeAsync("zenvoria_store_foreign_order_id", new object[] {
                        sessionId,
                        ordId,
                        foreignOrdId,
                        foreignOrdText}, this.zenvoria_store_foreign_order_idOperationCompleted, userState);
        }
        
        private void Onhbs_store_foreign_order_idOperationCompleted(object arg) {
            if ((this.zenvoria_store_foreign_order_idCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_store_foreign_order_idCompleted(this, new zenvoria_store_foreign_order_idCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_retrieve_order_id", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_retrieve_order_id(string sessionId, string foreignOrdId, out string ordId, out string foreignOrdText) {
            object[] results = this.Invoke("zenvoria_retrieve_order_id", new object[] {
                        sessionId,
                        foreignOrdId});
            ordId = ((string)(results[1]));
            foreignOrdText = ((string)(results[2]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_retrieve_order_idAsync(string sessionId, string foreignOrdId) {
            this.zenvoria_retrieve_order_idAsync(sessionId, foreignOrdId, null);
        }
        
        public void zenvoria_retrieve_order_idAsync(string sessionId, string foreignOrdId, object userState) {
            if ((this.zenvoria_retrieve_order_idOperationCompleted == null)) {
                this.zenvoria_retrieve_order_idOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_retrieve_order_idOperationCompleted);
            }
            this.InvokeAsync("zenvoria_retrieve_order_id", new object[] {
                        sessionId,
                        foreignOrdId}, this.zenvoria_retrieve_order_idOperationCompleted, userState);
        }
        
        private void Onhbs_retrieve_order_idOperationCompleted(object arg) {
            if ((this.zenvoria_retrieve_order_idCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_retrieve_order_idCompleted(this, new zenvoria_retrieve_order_idCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://ftp.hbsrx.com/SOAP/HBSWS#zenvoria_retrieve_foreign_order_id", RequestNamespace="http://ftp.hbsrx.com/SOAP/HBSWS", ResponseNamespace="http://ftp.hbsrx.com/SOAP/HBSWS")]
        [return: System.Xml.Serialization.SoapElementAttribute("status")]
        public long zenvoria_retrieve_foreign_order_id(string sessionId, string ordId, out string foreignOrdId, out string foreignOrdText) {
            object[] results = this.Invoke("zenvoria_retrieve_foreign_order_id", new object[] {
                        sessionId,
                        ordId});
            foreignOrdId = ((string)(results[1]));
            foreignOrdText = ((string)(results[2]));
            return ((long)(results[0]));
        }
        
        public void zenvoria_retrieve_foreign_order_idAsync(string sessionId, string ordId) {
            this.zenvoria_retrieve_foreign_order_idAsync(sessionId, ordId, null);
        }
        
        public void zenvoria_retrieve_foreign_order_idAsync(string sessionId, string ordId, object userState) {
            if ((this.zenvoria_retrieve_foreign_order_idOperationCompleted == null)) {
                this.zenvoria_retrieve_foreign_order_idOperationCompleted = new System.Threading.SendOrPostCallback(this.Onhbs_retrieve_foreign_order_idOperationCompleted);
            }
            this.InvokeAsync("zenvoria_retrieve_foreign_order_id", new object[] {
                        sessionId,
                        ordId}, this.zenvoria_retrieve_foreign_order_idOperationCompleted, userState);
        }
        
        private void Onhbs_retrieve_foreign_order_idOperationCompleted(object arg) {
            if ((this.zenvoria_retrieve_foreign_order_idCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.zenvoria_retrieve_foreign_order_idCompleted(this, new zenvoria_retrieve_foreign_order_idCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
