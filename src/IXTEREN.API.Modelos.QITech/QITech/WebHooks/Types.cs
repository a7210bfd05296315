/*
 * Enumerates webhook types, pairing each known one with its type string.
 */
namespace IXTEREN.Modelos.QITech.WebHooks
{
    public enum Types
    {
        Unknown = 0,
        [System.ComponentModel.DefaultValue("baas.pix_transfer.outgoing_pix")]
        Baas_PixTransfer_OutGoingPix = 1,
    }
}
