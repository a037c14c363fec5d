using TELDEVIA.Fusion.Core.Logging;
using Xunit;

namespace Tests
{
    public class EngineTests
    {
        [Fact]
        public void LoggerDropsMessagesBelowVerbosity()
        {
            Assert.False(Logger.CheckVerbosity(MessageLevel.Debug));
            Assert.True(Logger.CheckVerbosity(MessageLevel.Warning));
        }
    }
}
