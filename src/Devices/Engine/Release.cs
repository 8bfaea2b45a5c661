namespace Devices.Engine
{
    /// <summary>
    /// Engine release: 8 zero bytes on CAN_Id.RELEASE_ENGINE (0x350). One release lets the engine
    /// controller take parameter writes for about 2 s, so while learning runs Start repeats it
    /// every second until Stop.
    /// </summary>
    public static class Release
    {
        private static Utility.PeriodicalAction _periodical_release;

        public static bool Release_Engine()
        {
            return Common.CAN_Channel.TransmitData((uint)Definitions.CAN_Id.RELEASE_ENGINE, new byte[8]);
        }

        public static void Start()
        {
            Stop();
            _periodical_release = new Utility.PeriodicalAction(1000, () => Release_Engine());
        }

        public static void Stop()
        {
            if (_periodical_release != null)
            {
                _periodical_release.Dispose();
                _periodical_release = null;
            }
        }
    }
}
