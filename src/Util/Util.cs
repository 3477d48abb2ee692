/*
 * Wraps enum values with their description text so lists of them can show readable names, and
 * takes editable copies of board and channel parameters. NamedEnum pairs a value with the text
 * General.GetDescription returns. NamedEnums builds static arrays of these for every value of
 * several enums and offers a lookup by value. BoardParametersWrapper clones each parameter set of
 * a board, and of each of its channels through ChannelParametersWrapper. Edits go to the clones,
 * and nothing reaches the board until SetValuesToBoardClass copies them back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace welroNor.Util
{
    public class NamedEnum<T> where T : struct
    {
        public readonly T Value;
        public readonly string Name;

        public NamedEnum(T value)
        {
            // The struct constraint also admits non-enum structs such as int, so the enum check
            // happens here at run time and throws ArgumentException.
            if(!value.GetType().IsEnum)
                throw new ArgumentException("Value must be of Enum type", "value");

            this.Value = value;
            this.Name = General.GetDescription<T>(value);
        }

        /// <summary>
        /// Returning the description lets list controls, which display ToString, show the readable
        /// name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    public class NamedEnums
    {
        public static NamedEnum<T>[] FromElementsArray<T>(params T[] values) where T : struct
        {
            NamedEnum<T>[] result = new NamedEnum<T>[values.Length];
            for(int i = 0; i < values.Length; i++)
                result[i] = new NamedEnum<T>(values[i]);
            return result;
        }

        /// <summary>
        /// Returns the first element whose Value equals value, or null when none matches.
        /// </summary>
        public static NamedEnum<T> getElement<T>(NamedEnum<T>[] array, T value) where T : struct
        {
            return Array.Find(array, element => { return element.Value.Equals(value); });
        }

        /// <summary>
        /// The dummy argument only lets T be inferred at the call sites. Enum.GetValues lists
        /// values ordered by their unsigned binary magnitude, not by declaration order, with one
        /// entry per name.
        /// </summary>
        private static NamedEnum<T>[] createEnumArray<T>(T dummy) where T : struct
        {
            return FromElementsArray((T[])Enum.GetValues(typeof(T)));
        }

        /// <summary>
        /// Each array is built once, when the type is first used, and holds every value of its
        /// enum.
        /// </summary>
        public static NamedEnum<CAENDPP_GPIOMode_t>[] GPIOModes = 
                createEnumArray(CAENDPP_GPIOMode_t.CAENDPP_GPIOMode_INReset);
        public static NamedEnum<CAENDPP_GPIOLogic_t>[] GPIOLogic = 
                createEnumArray(CAENDPP_GPIOLogic_t.CAENDPP_GPIOLogic_AND);
        public static NamedEnum<CAENDPP_TriggerControl_t>[] GPIOTriggerControl = 
                createEnumArray(CAENDPP_TriggerControl_t.CAENDPP_TriggerControl_Coincidence);

        public static NamedEnum<CAENDPP_OUTSignal_t>[] GPIOOutSignal = 
                createEnumArray(CAENDPP_OUTSignal_t.CAENDPP_OUTSignal_Analog_Baseline);
        public static NamedEnum<CAENDPP_ExtLogic_t>[] ExternalLogic = 
                createEnumArray(CAENDPP_ExtLogic_t.CAENDPP_Ext_Veto);
        public static NamedEnum<CAENDPP_PulsePolarity_t>[] PulsePolarity = 
                createEnumArray(CAENDPP_PulsePolarity_t.CAENDPP_PulsePolarityPositive);
        public static NamedEnum<CAENDPP_ConnectionType>[] ConnectionType = 
                createEnumArray(CAENDPP_ConnectionType.CAENDPP_USB);
        public static NamedEnum<Connection.ConnectableBoardFamilies>[] ConnectableBoardFamilies = 
                createEnumArray(Connection.ConnectableBoardFamilies.X724Like);
    }

    public class ChannelParametersWrapper
    {
        public readonly Channel channel;
        public readonly DppParameters dppParameters;
        public readonly GateParameters gateParameters;

        /// <summary>
        /// Keeps the original channel for writing back, and works on clones of its DPP and gate
        /// parameter sets.
        /// </summary>
        public ChannelParametersWrapper(Channel ch)
        {
            channel = ch;
            dppParameters = ch.dppParameters.Clone();
            gateParameters = ch.gateParameters.Clone();
        }
    }

    public class BoardParametersWrapper
    {
        public readonly Board board;

        public readonly List<ChannelParametersWrapper> channels;

        public readonly ListParameters listParameters;
        public readonly HardcodedParameters hardcodedParameters;
        public readonly WaveformParameters waveformParameters;
        public readonly MonOutParameters monOutParameters;
        public readonly CoincidenceParameters coincidenceParameters;
        public readonly TemperatureCorrectionParameters temperatureCorrectionParameters;
        public readonly RunSpecifications runSpecifications;
        public readonly GPIOParameters gpioParameters;
        public readonly GenericWriteParameters gwParameters;

        public BoardParametersWrapper(Board brd)
        {
            board = brd;
            channels = new List<ChannelParametersWrapper>();
            for(int i = 0; i < brd.channels.Count; i++)
                channels.Add(new ChannelParametersWrapper(brd.channels[i]));
            listParameters = brd.listParameters.Clone();
            hardcodedParameters = brd.hardcodedParameters.Clone();
            waveformParameters = brd.waveformParameters.Clone();
            monOutParameters = brd.monOutParameters.Clone();
            coincidenceParameters = brd.coincidenceParameters.Clone();
            gwParameters = brd.gwParameters.Clone();
            temperatureCorrectionParameters = brd.temperatureCorrectionParameters.Clone();
            runSpecifications = brd.runSpecifications.Clone();
            gpioParameters = brd.gpioParameters.Clone();
        }

        /// <summary>
        /// Copies each cloned set into the board's existing parameter objects through CopyTo.
        /// Channel copies are paired with board.channels by index, so the board must still have at
        /// least as many channels as when it was wrapped; for example, a wrapper of 4 channels
        /// writes to board.channels[0] through [3].
        /// </summary>
        public void SetValuesToBoardClass()
        {
            listParameters.CopyTo(board.listParameters);
            hardcodedParameters.CopyTo(board.hardcodedParameters);
            waveformParameters.CopyTo(board.waveformParameters);
            monOutParameters.CopyTo(board.monOutParameters);
            coincidenceParameters.CopyTo(board.coincidenceParameters);
            gwParameters.CopyTo(board.gwParameters);
            temperatureCorrectionParameters.CopyTo(board.temperatureCorrectionParameters);
            runSpecifications.CopyTo(board.runSpecifications);
            gpioParameters.CopyTo(board.gpioParameters);

            for(int i = 0;i < channels.Count;i++)
            {
                ChannelParametersWrapper w = channels[i];
                Channel ch = board.channels[i];

                w.dppParameters.CopyTo(ch.dppParameters);

                w.gateParameters.CopyTo(ch.gateParameters);
            }
        }
    }
}
