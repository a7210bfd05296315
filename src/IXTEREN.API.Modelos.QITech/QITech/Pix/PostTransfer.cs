/*
 * Declares data contracts for Pix requests and replies: a transfer by key, a manual transfer to a
 * bank account, and a reversal, plus the shapes of an accepted and a rejected reply. Member names
 * are kept in snake_case so they serve directly as the wire field names. A manual transfer nests
 * its target account, and a rejection nests the same status fields as an accepted reply under
 * extra_fields.pix_transfer_data. An extension turns the bank account type enum into account type
 * strings, and an enum pairs each transfer type with its code.
 */
using System;
using System.Runtime.Serialization;

namespace IXTEREN.Modelos.QITech.Pix
{
    /// <summary>
    /// Transfer addressed by a Pix key rather than by account data. Unlike the manual form, none of
    /// its members is marked IsRequired, so contract checks do not reject a missing value.
    /// </summary>
    [DataContract]
    public class RequestTransferKey
    {
        [DataMember]
        public string request_control_key { get; set; }
        [DataMember]
        public string pix_transfer_type { get; set; }
        [DataMember]
        public string target_pix_key { get; set; }
        [DataMember]
        public double transaction_amount { get; set; }
        [DataMember]
        public string end_to_end_id { get; set; }
        [DataMember]
        public string pix_message { get; set; }
    }
    /// <summary>
    /// Transfer addressed by branch, account and ISPB rather than by a key. The type, target
    /// account and amount are IsRequired, so a serializer that enforces it rejects a payload
    /// missing any of them. request_control_key and pix_message may be left out.
    /// </summary>
    [DataContract]
    public class RequestTransferManual
    {
        [DataMember]
        public string request_control_key { get; set; }
        [DataMember(IsRequired = true)]
        public string pix_transfer_type { get; set; }
        [DataMember(IsRequired = true)]
        public RequestTransferManualTargetAccount target_account { get; set; }
        [DataMember(IsRequired = true)]
        public double transaction_amount { get; set; }
        [DataMember]
        public string pix_message { get; set; }
    }
    /// <summary>
    /// Every member is IsRequired, including account_digit and ispb, so each one must appear in the
    /// payload.
    /// </summary>
    [DataContract]
    public class RequestTransferManualTargetAccount
    {
        [DataMember(IsRequired = true)]
        public string account_branch { get; set; }
        [DataMember(IsRequired = true)]
        public string account_digit { get; set; }
        [DataMember(IsRequired = true)]
        public string account_number { get; set; }
        [DataMember(IsRequired = true)]
        public string owner_document_number { get; set; }
        [DataMember(IsRequired = true)]
        public string owner_name { get; set; }
        [DataMember(IsRequired = true)]
        public string account_type { get; set; }
        [DataMember(IsRequired = true)]
        public string ispb { get; set; }
    }
    /// <summary>
    /// Reversal of a transfer, holding an amount, a reason and a free-text message. No member is
    /// marked required.
    /// </summary>
    [DataContract]
    public class RequestReversal
    {
        [DataMember]
        public string request_control_key { get; set; }
        [DataMember]
        public double reversal_amount { get; set; }
        [DataMember]
        public string reversal_reason { get; set; }
        [DataMember]
        public string reversal_message { get; set; }
    }

    public static class TipoContaBancariaExtensions
    {
        /// <summary>
        /// Collapses the enum onto four strings. PoupancaIndividual and PoupancaConjunta both give
        /// saving_account. Any value not listed falls to the default, so an unlisted type yields
        /// checking_account rather than an error.
        /// </summary>
        public static string TipoContaQI(this Util.DML.TipoContaBancaria pTipoContaBancaria)
        {
            switch (pTipoContaBancaria)
            {
                case Util.DML.TipoContaBancaria.ContaSalario:
                    return "salary_account";
                case Util.DML.TipoContaBancaria.ContaPagamento:
                    return "payment_account";
                case Util.DML.TipoContaBancaria.PoupancaIndividual:
                case Util.DML.TipoContaBancaria.PoupancaConjunta:
                    return "saving_account";
                default:
                    return "checking_account";
            }
        }
    }
    /// <summary>
    /// Each member keeps its wire code in DefaultValue and a Portuguese label in Description. Both
    /// can only be read through reflection on the enum field, so renaming a member changes neither
    /// of them.
    /// </summary>
    public enum TransferTypes
    {
        [System.ComponentModel.DefaultValue("key")]
        [System.ComponentModel.Description("Chave")]
        Chave,
        [System.ComponentModel.DefaultValue("manual")]
        [System.ComponentModel.Description("Manual")]
        Manual,
        [System.ComponentModel.DefaultValue("static_qr_code")]
        [System.ComponentModel.Description("QR Code estático")]
        QRCodeEstatico
    }

    /// <summary>
    /// Reply for an accepted transfer. The same four fields appear again inside a rejection under
    /// extra_fields.pix_transfer_data.
    /// </summary>
    [DataContract]
    public class ResponseTransferEnviada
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
    /// <summary>
    /// Error reply: code identifies the failure, description and translation carry the text, and
    /// extra_fields nests the transfer's status data.
    /// </summary>
    [DataContract]
    public class ResponseTransferRejeitada
    {
        [DataMember]
        public string title { get; set; }
        [DataMember]
        public string description { get; set; }
        [DataMember]
        public string translation { get; set; }
        [DataMember]
        public string code { get; set; }
        [DataMember]
        public ResponseTransferRejeitadaExtraFields extra_fields { get; set; }
    }

    [DataContract]
    public class ResponseTransferRejeitadaExtraFields
    {
        [DataMember]
        public ResponseTransferRejeitadaExtraFieldsData pix_transfer_data { get; set; }
    }
    [DataContract]
    public class ResponseTransferRejeitadaExtraFieldsData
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
}
