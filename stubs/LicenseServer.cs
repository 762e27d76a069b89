// Stand-in for the licence server's client: no licence server can be reached here, so it refuses every
// subscription. There is no key, setting or date that passes it. Built into src/bin by run.sh.
namespace Licensing
{
    public static class LicenseServer
    {
        public static bool HasSubscription(string subscription)
        {
            return false;
        }
    }
}
