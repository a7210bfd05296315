/*
 * Enumerates the bank account kinds that the QITech account-type mapping translates.
 */
namespace IXTEREN.Util.DML
{
    public enum TipoContaBancaria
    {
        ContaCorrenteIndividual,
        ContaCorrenteConjunta,
        PoupancaIndividual,
        PoupancaConjunta,
        ContaSalario,
        ContaPagamento
    }
}
