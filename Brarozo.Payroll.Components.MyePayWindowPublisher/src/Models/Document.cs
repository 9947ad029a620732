/*
 * Describes a COM-visible document attachment whose name, notes, type and submitter are serialized
 * to JSON. The local file path, user id and the untyped Info object are marked JsonIgnore and are
 * left out of the serialized body. DocumentResult carries only an integer document id.
 */
using Brarozo.Payroll.Components.PublisherCore;
using System;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace Brarozo.Payroll.Components.MyePayWindowPublisher.Models
{
    [ComVisible(true),
    Guid("2156E7CE-953D-4419-B398-F74F7AAF24BA"),
    ClassInterface(ClassInterfaceType.None)]
    public class Document : MEPWReport, InteropInterfaces.IDocument, IFileAttachmentSubmissionItem
    {
        //This parameterless constructor is required by COM
        public Document() { }

        public string DocName { get; set; }
        public string DocNotes { get; set; }
        public string DocType { get; set; }
        public string DocSubmittedBy { get; set; }
        [JsonIgnore]
        public string DocumentPath { get; set; }

        [JsonIgnore]
        public string UserID { get; set; }

        [JsonIgnore]
        public object Info { get; set; }        
    }

    public class DocumentResult
    {
        public int DocumentID {get;set; }
    }    
}
