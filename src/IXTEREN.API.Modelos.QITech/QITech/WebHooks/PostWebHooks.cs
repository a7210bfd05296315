/*
 * Declares data contracts for incoming webhook calls. A generic envelope carries the webhook type,
 * its timestamp and a data member whose class the caller picks. Three payload shapes cover a
 * transfer that was sent, one that was rejected and one that was received.
 */
using System;
using System.Runtime.Serialization;

namespace IXTEREN.Modelos.QITech.WebHooks
{
    /// <summary>
    /// The caller closes the envelope over a payload class, such as
    /// RequestWebHookBody&lt;RequestWebHookDataTransferSent&gt;. data is then read as that class,
    /// so the class chosen must match webhook_type.
    /// </summary>
    [DataContract]
    public class RequestWebHookBody<WebHookData>
    {
        [DataMember]
        public string webhook_type { get; set; }
        [DataMember]
        public DateTime webhook_datetime { get; set; }
        [DataMember]
        public WebHookData data { get; set; }
    }
    [DataContract]
    public class RequestWebHookDataTransferSent
    {
        [DataMember]
        public string request_control_key { get; set; }
        [DataMember]
        public string pix_transfer_key { get; set; }
        [DataMember]
        public string pix_transfer_status { get; set; }
        [DataMember]
        public DateTime created_at { get; set; }
    }
    [DataContract]
    public class RequestWebHookDataTransferRejected
    {
        [DataMember]
        public string request_control_key { get; set; }
        [DataMember]
        public string pix_transfer_key { get; set; }
        [DataMember]
        public string pix_transfer_status { get; set; }
        [DataMember]
        public DateTime created_at { get; set; }
        [DataMember]
        public string error_code { get; set; }
        [DataMember]
        public string error_description { get; set; }
        [DataMember]
        public string error_translation { get; set; }
        /// <summary>
        /// Declared as object, so a value of any shape is accepted and callers must inspect it at
        /// run time.
        /// </summary>
        [DataMember]
        public object error_short_description { get; set; }
    }
    /// <summary>
    /// Carries no amount or timestamp, only the status, the keys and receiver_conciliation_id.
    /// </summary>
    [DataContract]
    public class RequestWebHookDataTransferReceived
    {
        [DataMember]
        public string pix_transfer_status { get; set; }
        [DataMember]
        public string pix_transfer_key { get; set; }
        [DataMember]
        public string account_key { get; set; }
        [DataMember]
        public string receiver_conciliation_id { get; set; }
    }
}
