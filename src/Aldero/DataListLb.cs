/*
 * Six list kinds, numbered 0 to 5 in declaration order.
 */
namespace Aldero
{
    public enum DataListLb { MonPay,gz_count,GrSdsCalcMon,GrSdsZxkc,kqMonData,kqPaiBan};
}
