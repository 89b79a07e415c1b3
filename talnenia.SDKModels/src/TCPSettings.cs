/*
 * Copies TCP-prefixed members of a loosely typed data object into int properties. The constructor
 * reads them one by one inside a single try block, so any failure ends the copy early and is
 * discarded without notice.
 */
namespace talnenia.SDKModels
{
    public class TCPSettings
    {
        public int MTU_Value { get; set; }
        public int ADD_ON_CONGESTION_PRV { get; set; }
        public int Non_Sack_RTT_Resiliency { get; set; }
        public int RCV_SEGMENT_COAL_STATE { get; set; }
        public int InitialRTO { get; set; }
        public int RCV_WIN_AUTO_TUN { get; set; }
        public int RCV_SIDE_SCALING_STATE { get; set; }
        public int MaxSYNRetransmissions { get; set; }
        public int NaglesAlgorithmState { get; set; }
        public int ECN_CAPABILITY { get; set; }
        public int FastOpen { get; set; }
        public int FastOpenFallback { get; set; }
        public int HyStart { get; set; }
        public int PacingProfile { get; set; }
        public int RFC_1323_TIMESTAMPS { get; set; }
        public TCPSettings(dynamic data)
        {
            // The runtime binder throws when a member is missing or cannot convert to int.
            // Properties assigned before that point keep their values; every later one stays 0,
            // and the caller cannot tell.
            try
            {
                MTU_Value = data.TCP_MTU_Value;
                ADD_ON_CONGESTION_PRV = data.TCP_ADD_ON_CONGESTION_PRV;
                Non_Sack_RTT_Resiliency = data.TCP_Non_Sack_RTT_Resiliency;
                RCV_SEGMENT_COAL_STATE = data.TCP_RCV_SEGMENT_COAL_STATE;
                InitialRTO = data.TCP_InitialRTO;
                RCV_WIN_AUTO_TUN = data.TCP_RCV_WIN_AUTO_TUN;
                RCV_SIDE_SCALING_STATE = data.TCP_RCV_SIDE_SCALING_STATE;
                MaxSYNRetransmissions = data.TCP_MaxSYNRetransmissions;
                NaglesAlgorithmState = data.TCP_NaglesAlgorithmState;
                ECN_CAPABILITY = data.TCP_ECN_CAPABILITY;
                // Assignment order differs from declaration order: timestamps are read before the
                // fast-open fields, so a failure there still keeps this value.
                RFC_1323_TIMESTAMPS = data.TCP_RFC_1323_TIMESTAMPS;
                FastOpen = data.TCP_FAST_OPEN;
                FastOpenFallback = data.TCP_FAST_OPEN_FALLBACK;
                HyStart = data.TCP_HYSTART;
                PacingProfile = data.TCP_PACING_PROFILE;
            }
            catch
            {
            }
        }
    }
    
}
