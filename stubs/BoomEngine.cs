// Stand-in for the audio engine SDK. The real engine is a native library that is not available here;
// this class keeps the engine's state (volume, mute, output devices, speakers, effect, equalizer) in
// memory so that the program runs, and processes no sound.
using System;
using System.Threading.Tasks;
using IxmeRia.BoomEngineSDK;

namespace IxmeRia.BoomEngineSDK
{
    public delegate void VolumeCallback(float volume, bool isMute);

    public delegate void DeviceNotificationCallback(int defaultDeviceIndex);
}

namespace IxmeRia
{
    public static class BoomEngine
    {
        public enum Effect { None, Surround, SurroundMusic, SurroundWidth, BoomRealTone, BoomAlways }

        public enum EqualizerType { Basic, Advanced }

        public enum State { Off, On }

        public enum Speaker { FrontLeft, FrontRight, RearLeft, RearRight, Tweeter, Woofer }

        public enum PlaybackDevice { InternalSpeaker, OverEar, InCanal, InEar, Bluetooth, ExternalSpeaker }

        /// <summary>
        /// Values are the EQIndex of the seeded presets in EQNormalData.
        /// </summary>
        public enum EqualizerId { Manual, BassBooster, TrebleBooster, Vocal }

        private static readonly string[] OutputDevices = { "Speakers", "Headphones" };
        private static readonly float[] SpeakerVolumes = { 1, 1, 1, 1, 1, 1 };
        private static readonly object Sync = new object();

        private static float volume = 0.5f;
        private static bool isMute;
        private static int defaultDevice;
        private static VolumeCallback volumeCallback;
        private static DeviceNotificationCallback deviceCallback;

        private static Effect effect;
        private static float effectValue;
        private static EqualizerType equalizerType;
        private static State equalizerState;
        private static float[] equalizerBands = new float[0];
        private static float bassControl;
        private static PlaybackDevice outputDeviceType;

        public static float GetVolume()
        {
            return volume;
        }

        public static void SetVolume(float value)
        {
            value = Math.Max(0, Math.Min(1, value));
            lock (Sync)
            {
                if (value == volume)
                {
                    return;
                }

                volume = value;
            }

            RaiseVolumeChanged();
        }

        public static bool GetMute()
        {
            return isMute;
        }

        public static void SetMute(bool mute)
        {
            lock (Sync)
            {
                if (mute == isMute)
                {
                    return;
                }

                isMute = mute;
            }

            RaiseVolumeChanged();
        }

        public static void RegisterVolumeCallback(VolumeCallback callback)
        {
            volumeCallback = callback;
        }

        public static void RegisterDeviceCallback(DeviceNotificationCallback callback)
        {
            deviceCallback = callback;
        }

        public static int GetOutputDeviceCount()
        {
            return OutputDevices.Length;
        }

        public static string GetOutputDeviceNameAtIndex(int index)
        {
            return OutputDevices[index];
        }

        public static int GetDefaultOutputDevice()
        {
            return defaultDevice;
        }

        /// <summary>
        /// An index out of range is ignored.
        /// </summary>
        public static void SetDefaultOutputDevice(int index)
        {
            lock (Sync)
            {
                if (index < 0 || index >= OutputDevices.Length || index == defaultDevice)
                {
                    return;
                }

                defaultDevice = index;
            }

            DeviceNotificationCallback callback = deviceCallback;
            if (callback != null)
            {
                Task.Run(() => callback(index));
            }
        }

        public static bool IsHeadphonePluggedIn()
        {
            return OutputDevices[defaultDevice] == "Headphones";
        }

        public static void SetOutputDeviceType(PlaybackDevice device)
        {
            outputDeviceType = device;
        }

        public static void SetEffect(Effect effect)
        {
            BoomEngine.effect = effect;
        }

        public static void SetEffectValue(float value)
        {
            effectValue = value;
        }

        public static void SetEqualizer(float[] bands, int count)
        {
            float[] copy = new float[count];
            Array.Copy(bands, copy, count);
            equalizerBands = copy;
        }

        public static void SetEqualizerType(EqualizerType type)
        {
            equalizerType = type;
        }

        public static void SetEqualizerState(State state)
        {
            equalizerState = state;
        }

        public static void SetSpeakerVolume(Speaker speaker, float value)
        {
            SpeakerVolumes[(int)speaker] = value;
        }

        public static float GetSpeakerVolume(Speaker speaker)
        {
            return SpeakerVolumes[(int)speaker];
        }

        public static void SetBassControl(float value)
        {
            bassControl = value;
        }

        /// <summary>
        /// Fills gains with the preset's curve over the 31 third-octave bands (dB), or over the 10
        /// octave bands (every third band from the third) for the basic type.
        /// </summary>
        public static void GetEqualizerPresetGains(EqualizerType type, EqualizerId id, float[] gains, int count)
        {
            for (int i = 0; i < count; i++)
            {
                int band = type == EqualizerType.Advanced ? i : 2 + 3 * i;
                switch (id)
                {
                    case EqualizerId.BassBooster:
                        gains[i] = band < 12 ? 6f - band / 2f : 0f;
                        break;
                    case EqualizerId.TrebleBooster:
                        gains[i] = band > 18 ? (band - 18) / 2f : 0f;
                        break;
                    case EqualizerId.Vocal:
                        gains[i] = Math.Max(0f, 4f - Math.Abs(band - 17) / 2f);
                        break;
                    default:
                        gains[i] = 0f;
                        break;
                }
            }
        }

        public static void Stop()
        {
            effect = Effect.None;
            equalizerState = State.Off;
        }

        /// <summary>
        /// The system reports volume changes on a worker thread; so does this stand-in.
        /// </summary>
        private static void RaiseVolumeChanged()
        {
            VolumeCallback callback = volumeCallback;
            float value = volume;
            bool mute = isMute;
            if (callback != null)
            {
                Task.Run(() => callback(value * 100, mute));
            }
        }
    }
}
