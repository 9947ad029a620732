namespace MELRIRIA.OpenSpaceService {


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public enum DocumentType {

        /// <remarks/>
        NormalFile,

        /// <remarks/>
        EChecklist,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public enum ClientSearchCriteria {

        /// <remarks/>
        Name,

        /// <remarks/>
        VisibleId,

        /// <remarks/>
        ClientCompanyGuid,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/BRAROZO.DF.Lib.Contracts")]
    public enum EmailType {

        /// <remarks/>
        MultiFileUpload,

        /// <remarks/>
        MultiApprovalRequest,
    }

}
