/*
 * Wraps an ALWaveform parameter so that the channel editor can reach its pattern sequence list.
 */
namespace Agilent.B1500.Test.Creation.ApplicationTest
{
    using Agilent.B1500.GuiModels.Composition;

    using Agilent.B1500.Instrumentation.Models.Generic.Primitives.ServiceInterface;
    using Agilent.B1500.Test.Methods.ApplicationTest.ServiceInterface;
    using Agilent.B1500.Test.Methods.ServiceInterface;
    


    public class ALWaveformParamPropertyProxy : ParamPropertyProxy
    {
        private IALWaveformParameter paramIO;

        public ALWaveformParamPropertyProxy(IALWaveformParameter paramIO) : base(paramIO)
        {
            this.paramIO = paramIO;
        }

        /// <summary>
        /// Read through paramIO.Value on every access; nothing is cached here.
        /// </summary>
        public IAlwgPatternSequenceList ChannelList {
            get {
                return paramIO.Value.PatternSequenceList;
            }
        }
    }
}
