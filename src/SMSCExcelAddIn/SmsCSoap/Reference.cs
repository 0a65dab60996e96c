namespace SMSCExcelAddIn.SmsCSoap {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SendSoap", Namespace="http://www.smscreator.de/gateway")]
    public partial class Send : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Send() {
            this.Url = global::SMSCExcelAddIn.Properties.Settings.Default.SMSCExcelAddIn_SmsCSoap_Send;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.smscreator.de/gateway/SendSMS", RequestNamespace="http://www.smscreator.de/gateway", ResponseNamespace="http://www.smscreator.de/gateway", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SOAPResponseOfCreateJobInfo SendSMS(string user, string password, string caption, string sender, string[] recipients, string text, SmsTextTyp smsTyp, System.DateTime sendDate) {
            object[] results = this.Invoke("SendSMS", new object[] {
                        user,
                        password,
                        caption,
                        sender,
                        recipients,
                        text,
                        smsTyp,
                        sendDate});
            return ((SOAPResponseOfCreateJobInfo)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.smscreator.de/gateway/SendMobileOrFixlineSMS", RequestNamespace="http://www.smscreator.de/gateway", ResponseNamespace="http://www.smscreator.de/gateway", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SOAPResponseOfCreateJobInfo[] SendMobileOrFixlineSMS(string user, string password, string caption, string sender, string recipients, string text, string sendDate) {
            object[] results = this.Invoke("SendMobileOrFixlineSMS", new object[] {
                        user,
                        password,
                        caption,
                        sender,
                        recipients,
                        text,
                        sendDate});
            return ((SOAPResponseOfCreateJobInfo[])(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smscreator.de/gateway")]
    public enum SmsTextTyp {
        
        /// <remarks/>
        Standard,
        
        /// <remarks/>
        StandardLong,
        
        /// <remarks/>
        HighQuality,
        
        /// <remarks/>
        HighQualityLong,
        
        /// <remarks/>
        PSTNFixedLine,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smscreator.de/gateway")]
    public enum LoginStatus {
        
        /// <remarks/>
        Ok,
        
        /// <remarks/>
        LoginFailed,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smscreator.de/gateway")]
    public enum CreateSMSStatus {
        
        /// <remarks/>
        Ok,
        
        /// <remarks/>
        NoText,
        
        /// <remarks/>
        InvalidRecipient,
        
        /// <remarks/>
        NotEnoughCredit,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smscreator.de/gateway")]
    public partial class SOAPResponseOfCreateJobInfo {
        
        private LoginStatus statusCodeField;
        
        private CreateJobInfo valueField;
        
        /// <remarks/>
        public LoginStatus StatusCode {
            get {
                return this.statusCodeField;
            }
            set {
                this.statusCodeField = value;
            }
        }
        
        /// <remarks/>
        public CreateJobInfo Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.smscreator.de/gateway")]
    public partial class CreateJobInfo {
        
        private CreateSMSStatus statusField;
        
        private int jobIdField;
        
        /// <remarks/>
        public CreateSMSStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        public int JobId {
            get {
                return this.jobIdField;
            }
            set {
                this.jobIdField = value;
            }
        }
    }
}
