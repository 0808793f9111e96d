namespace AppUpdaterObjects.AppUpdaterServer {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3190.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum StringFormat {
        
        /// <remarks/>
        Txt,
        
        /// <remarks/>
        Rtf,
        
        /// <remarks/>
        Html,
        
        /// <remarks/>
        XML,
        
        /// <remarks/>
        Native,
    }
}
