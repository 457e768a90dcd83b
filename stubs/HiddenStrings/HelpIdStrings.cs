// Stand-in for iHPqkTYUuKnjs7tZTcg.OOsVyxYjZVMqU2siZaF (hidden help id of 014's
// GrundwasserPagePresenter): returns a placeholder made from the number, never the real text.
namespace iHPqkTYUuKnjs7tZTcg
{
    public static class OOsVyxYjZVMqU2siZaF
    {
        public static string sUQYW8Kkqf(int number) => HiddenStrings.Placeholder.For(number);
    }
}
