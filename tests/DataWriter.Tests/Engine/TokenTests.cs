using System.Linq;
using System.Threading;
using DataWriterLib;
using DataWriterLib.Database;
using Xunit;

namespace DataWriter.Tests
{
    public class TokenTests
    {
        [Fact]
        public void TokensAreCreatedCheckedAndExpired()
        {
            DataWriterDatabase.Start();
            EncodingTask task = DataWriterDatabase.CreateTask("Token badges", "T-1", "T-2");
            DWServerConfiguration.GetSingletonInstance().TokenTimeoutMinutes = 0;
            TokenServer server = TokenServer.GetInstance();

            EncodingToken expiring = server.CreateToken();
            EncodingToken kept = server.CreateToken();
            task.Records[0].Token = expiring;
            task.Records[1].Token = kept;
            task.Records[0].DbLayer.SaveToDB();
            task.Records[1].DbLayer.SaveToDB();

            Assert.True(server.CheckIsValidToken(expiring.Value));
            Assert.False(server.CheckIsValidToken("unknown"));
            var records = DbLayerQueryFactory.GetInstance(true).CreateTaskRecordQueryDb().GetRecordsByToken(expiring.Value).ToList();
            Assert.Equal(new[] { task.Records[0].Identifier }, records.Select(r => r.Identifier));

            // The expiry pass runs every minute; a handler may keep a token.
            var expired = new ManualResetEvent(false);
            server.BeforeTokenExpiration += (s, e) =>
            {
                e.Canceled = e.Token == kept.Value;
                if (e.Token == expiring.Value) expired.Set();
            };
            server.Start();
            try
            {
                Assert.True(expired.WaitOne(90000));
                Thread.Sleep(1000);
            }
            finally
            {
                server.Stop();
            }
            Assert.False(server.CheckIsValidToken(expiring.Value));
            Assert.True(server.CheckIsValidToken(kept.Value));
            Assert.Null(DbLayerQueryFactory.GetInstance(true).CreateTaskRecordQueryDb().GetRecordByIdentifier(task.Records[0].Identifier).Token);
        }

        [Fact]
        public void TokenMarkedExpiredIsNoLongerValid()
        {
            DataWriterDatabase.Start();
            DWServerConfiguration config = DWServerConfiguration.GetSingletonInstance();
            bool autoRemoveTokens = config.AutoRemoveTokens;
            config.AutoRemoveTokens = false;
            try
            {
                TokenServer server = TokenServer.GetInstance();
                EncodingToken token = server.CreateToken();
                token.DbLayer.SaveToDB();
                Assert.True(server.CheckIsValidToken(token.Value));

                // Kept in the database, as expired tokens are when they are not removed.
                token.ChangeState(EncodingToken.TokenState.Expired);
                Assert.False(server.CheckIsValidToken(token.Value));
            }
            finally
            {
                config.AutoRemoveTokens = autoRemoveTokens;
            }
        }
    }
}
