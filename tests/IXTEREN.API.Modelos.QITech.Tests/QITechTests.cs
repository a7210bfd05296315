/*
 * Unit tests that check how the QITech Pix request, response and webhook models map to and from
 * JSON. Request models are serialized and compared to expected JSON by structure. Responses and
 * webhooks are deserialized from literal payloads, and selected fields are asserted. Enum-based
 * codes are read through their DefaultValueAttribute, so the tests check the same strings the
 * models are given. A theory pins down how each TipoContaBancaria member maps to its QITech
 * account type.
 */
using System;
using System.ComponentModel;
using IXTEREN.Modelos.QITech.Pix;
using IXTEREN.Modelos.QITech.WebHooks;
using IXTEREN.Util.DML;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace IXTEREN.Modelos.QITech.Tests
{
    public class QITechTests
    {
        /// <summary>
        /// Matches the UTC timestamp used in every JSON payload below, to the millisecond.
        /// </summary>
        private static readonly DateTime Instante = new DateTime(2021, 10, 22, 20, 30, 23, 459, DateTimeKind.Utc);

        /// <summary>
        /// Reads the string in the enum member's DefaultValueAttribute. A member without that
        /// attribute leaves lAtributo null, so the cast of its Value throws.
        /// </summary>
        private static string Codigo(Enum pValor)
        {
            var lAtributo = (DefaultValueAttribute)Attribute.GetCustomAttribute(pValor.GetType().GetField(pValor.ToString()), typeof(DefaultValueAttribute));
            return (string)lAtributo.Value;
        }

        /// <summary>
        /// Compares structurally with JToken.DeepEquals, so property order in the expected JSON
        /// does not matter but names, values and nesting must match. On failure the message shows
        /// the actual serialized JSON.
        /// </summary>
        private static void AssertJson(object pModelo, string pEsperado)
        {
            var lEscrito = JObject.Parse(JsonConvert.SerializeObject(pModelo));
            Assert.True(JToken.DeepEquals(JObject.Parse(pEsperado), lEscrito), lEscrito.ToString());
        }

        [Fact]
        public void TransferenciaPorChave()
        {
            // The expected pix_transfer_type 'key' must equal the attribute code of
            // TransferTypes.Chave, and 150.5 must serialize as a number, not a string.
            AssertJson(new RequestTransferKey
            {
                request_control_key = "c1",
                pix_transfer_type = Codigo(TransferTypes.Chave),
                target_pix_key = "a@b.com",
                transaction_amount = 150.5,
                end_to_end_id = "E1",
                pix_message = "oi"
            }, "{'request_control_key':'c1','pix_transfer_type':'key','target_pix_key':'a@b.com','transaction_amount':150.5,'end_to_end_id':'E1','pix_message':'oi'}");
        }

        [Fact]
        public void TransferenciaManual()
        {
            // account_type comes from the extension mapping, which gives 'checking_account' for an
            // individual checking account.
            var lConta = new RequestTransferManualTargetAccount
            {
                account_branch = "0001",
                account_digit = "5",
                account_number = "1234",
                owner_document_number = "12345678909",
                owner_name = "Ana",
                account_type = TipoContaBancaria.ContaCorrenteIndividual.TipoContaQI(),
                ispb = "60701190"
            };
            AssertJson(new RequestTransferManual
            {
                request_control_key = "c2",
                pix_transfer_type = Codigo(TransferTypes.Manual),
                target_account = lConta,
                transaction_amount = 10.5,
                pix_message = "oi"
            }, "{'request_control_key':'c2','pix_transfer_type':'manual','transaction_amount':10.5,'pix_message':'oi','target_account':{'account_branch':'0001','account_digit':'5','account_number':'1234','owner_document_number':'12345678909','owner_name':'Ana','account_type':'checking_account','ispb':'60701190'}}");
            // Deserializing JSON that lacks request_control_key and target_account is expected to
            // fail with JsonSerializationException, not return a partly filled object.
            Assert.Throws<JsonSerializationException>(() => JsonConvert.DeserializeObject<RequestTransferManual>("{'pix_transfer_type':'manual','transaction_amount':10.5}"));
        }

        [Fact]
        public void Estorno()
        {
            AssertJson(new RequestReversal { request_control_key = "c3", reversal_amount = 10.5, reversal_reason = "MD06", reversal_message = "estorno" },
                "{'request_control_key':'c3','reversal_amount':10.5,'reversal_reason':'MD06','reversal_message':'estorno'}");
        }

        [Fact]
        public void RespostasDaTransferencia()
        {
            // The single-quoted payloads rely on Json.NET accepting single quotes when parsing.
            var lEnviada = JsonConvert.DeserializeObject<ResponseTransferEnviada>("{'request_control_key':'c1','pix_transfer_key':'k1','pix_transfer_status':'pending','created_at':'2021-10-22T20:30:23.459Z'}");
            Assert.Equal(("c1", "k1", "pending"), (lEnviada.request_control_key, lEnviada.pix_transfer_key, lEnviada.pix_transfer_status));
            // Converted with ToUniversalTime so the comparison with Instante does not depend on
            // the parsed time's kind.
            Assert.Equal(Instante, lEnviada.created_at.ToUniversalTime());

            // The rejected transfer's data sits under extra_fields.pix_transfer_data, one level
            // below the error fields.
            var lRejeitada = JsonConvert.DeserializeObject<ResponseTransferRejeitada>("{'title':'Bad Request','description':'Insufficient balance','translation':'Saldo insuficiente','code':'QIT000001','extra_fields':{'pix_transfer_data':{'request_control_key':'c1','pix_transfer_key':'k1','pix_transfer_status':'rejected','created_at':'2021-10-22T20:30:23.459Z'}}}");
            Assert.Equal(("Bad Request", "QIT000001", "Saldo insuficiente"), (lRejeitada.title, lRejeitada.code, lRejeitada.translation));
            var lDados = lRejeitada.extra_fields.pix_transfer_data;
            Assert.Equal(("k1", "rejected"), (lDados.pix_transfer_key, lDados.pix_transfer_status));
        }

        [Fact]
        public void WebHooks()
        {
            const string lSaida = "{'webhook_type':'baas.pix_transfer.outgoing_pix','webhook_datetime':'2021-10-22T20:30:23.459Z','data':{'request_control_key':'c1','pix_transfer_key':'k1','pix_transfer_status':'rejected','created_at':'2021-10-22T20:30:23.459Z','error_code':'PIX001','error_description':'Invalid key','error_translation':'Chave inválida'}}";
            // The generic body type picks the shape of data, while webhook_type and
            // webhook_datetime are shared by every webhook.
            var lEnviada = JsonConvert.DeserializeObject<RequestWebHookBody<RequestWebHookDataTransferSent>>(lSaida);
            Assert.Equal(Codigo(Types.Baas_PixTransfer_OutGoingPix), lEnviada.webhook_type);
            Assert.Equal(("c1", "k1"), (lEnviada.data.request_control_key, lEnviada.data.pix_transfer_key));

            // The same outgoing payload is read again as the rejected shape, so the error_*
            // fields, which the sent shape ignores, are filled here.
            var lRejeitada = JsonConvert.DeserializeObject<RequestWebHookBody<RequestWebHookDataTransferRejected>>(lSaida).data;
            Assert.Equal(("PIX001", "Invalid key", "Chave inválida"), (lRejeitada.error_code, lRejeitada.error_description, lRejeitada.error_translation));

            var lRecebida = JsonConvert.DeserializeObject<RequestWebHookBody<RequestWebHookDataTransferReceived>>("{'webhook_type':'baas.pix_transfer.incoming_pix','webhook_datetime':'2021-10-22T20:30:23.459Z','data':{'pix_transfer_status':'received','pix_transfer_key':'k2','account_key':'a1','receiver_conciliation_id':'r1'}}").data;
            Assert.Equal(("received", "k2", "a1", "r1"), (lRecebida.pix_transfer_status, lRecebida.pix_transfer_key, lRecebida.account_key, lRecebida.receiver_conciliation_id));
        }

        /// <summary>
        /// Individual and joint variants of savings and checking accounts map to the same code, so
        /// the mapping is many-to-one and cannot be reversed.
        /// </summary>
        [Theory]
        [InlineData(TipoContaBancaria.ContaSalario, "salary_account")]
        [InlineData(TipoContaBancaria.ContaPagamento, "payment_account")]
        [InlineData(TipoContaBancaria.PoupancaIndividual, "saving_account")]
        [InlineData(TipoContaBancaria.PoupancaConjunta, "saving_account")]
        [InlineData(TipoContaBancaria.ContaCorrenteIndividual, "checking_account")]
        [InlineData(TipoContaBancaria.ContaCorrenteConjunta, "checking_account")]
        public void TipoContaQI(TipoContaBancaria pTipo, string pEsperado)
        {
            Assert.Equal(pEsperado, pTipo.TipoContaQI());
        }
    }
}
