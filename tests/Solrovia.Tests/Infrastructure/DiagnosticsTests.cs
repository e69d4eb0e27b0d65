using System;
using Solrovia.Diagnostics;
using Xunit;

namespace Solrovia.Tests
{
    public class DiagnosticsTests
    {
        [Fact]
        public void AMessageWithoutAnExceptionIsLogged()
        {
            var log = SolroviaLogger.GetLogger(typeof(DiagnosticsTests));
            Assert.Null(Record.Exception(() => log.Error("connection lost", (Exception)null)));
            Assert.Null(Record.Exception(() => log.Warn("connection lost", (Exception)null)));
        }
    }
}
