// Stand-in for PG's network filter driver (NetfilterInterface), which is not to be had: it only
// keeps whether the filter was started or stopped; no traffic is filtered.
namespace NetfilterInterface
{
    public static class NetFilter
    {
        public static bool IsRunning { get; private set; }

        public static bool Start()
        {
            IsRunning = true;
            return true;
        }

        public static bool Stop()
        {
            IsRunning = false;
            return true;
        }
    }
}
