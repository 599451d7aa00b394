// Stand-in for the hidden-string runtime that some generated layout code calls. It yields no text:
// y4DAk8VWtc returns null for every number, and the two set-up calls do nothing. It decodes
// nothing.
namespace M4xyyyJzTRpsnc5B5Lj
{
    public static class sIGj6DJn7FFA2BZlioK
    {
        public static string y4DAk8VWtc(int id) => null;

        public static void C8OAJKN3Dv()
        {
        }
    }
}

namespace QoxKJ3aB14SaSeQkhLN
{
    public static class T30DoEaTRnh5OpuVC03
    {
        public static void F4eaQpFNFL()
        {
        }
    }
}
