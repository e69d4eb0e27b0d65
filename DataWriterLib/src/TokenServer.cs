using System;
using System.Linq;
using System.Threading;
using DataWriterLib.Database;
using log4net;

namespace DataWriterLib
{
    public class TokenServer : IDisposable
    {
        private readonly object tokenLock = new object();

        private static TokenServer instance;

        /// <summary>
        /// Auto-reset, so one Set ends exactly one wait of the check loop.
        /// </summary>
        private readonly AutoResetEvent StopEvent;

        private Thread thrdExpiration;

        /// <summary>
        /// Protected, so outside code obtains the instance through GetInstance or a subclass.
        /// </summary>
        protected TokenServer()
        {
            StopEvent = new AutoResetEvent(false);
        }

        public void Dispose()
        {
            // Останавливаем проверку.
            Stop();
        }

        public static TokenServer GetInstance()
        {
            if (instance == null)
            {
                instance = new TokenServer();
            }

            return instance;
        }

        public event EventHandler<TokenEventArgs> BeforeTokenExpiration;

        protected void OnBeforeTokenExpiration(TokenEventArgs tokenEvent)
        {
            // Если подписчиков нет, то мы больше ничего и не делаем.
            if (BeforeTokenExpiration != null)
            {
                BeforeTokenExpiration(this, tokenEvent);
            }
        }

        /// <summary>
        ///     Метод запускает механизм проверки
        /// </summary>
        public void Start()
        {
            thrdExpiration = new Thread(CheckExpiration);
            thrdExpiration.Start();
        }

        /// <summary>
        /// Each pass waits up to 60 seconds. A token may therefore stay New for up to about a
        /// minute past its ExpirationDate.
        /// </summary>
        protected void CheckExpiration()
        {
            // Цикл отслеживания работает до тех пор,
            // пока класс не получит команду завершить свою работу.
            while (!StopEvent.WaitOne(60000))
            {
                try
                {
                    // The event is raised on this background thread while tokenLock is held.
                    // CreateToken and CheckIsValidToken block until the handlers return.
                    lock (tokenLock)
                    {
                        // Получаем сервер баз данных
                        using (var db = DbLayerQueryFactory.GetInstance(true))
                        {
                            //Получаем токены, срок жизни которых истек
                            foreach (var curToken in db
                                .CreateEncodingTokenQueryDb()
                                .GetAll()
                                .Where(t => t.ExpirationDate < DateTime.Now
                                            && t.State == EncodingToken.TokenState.New)
                                .ToArray())
                            {
                                // ToArray above reads the whole result before any handler runs or
                                // any state changes.
                                var eventHandler = new TokenEventArgs(curToken.Value);
                                OnBeforeTokenExpiration(eventHandler);

                                // Если кто-то из подписчиков отменил отмену токена..., 
                                // значит токен нужно оставить.
                                if (!eventHandler.Canceled)
                                {
                                    // Binds the token to a layer of the open db before changing
                                    // its state.
                                    curToken.DbLayer = db.CreateDbLayer<EncodingToken>();
                                    curToken.DbLayer.SetOwner(curToken);
                                    curToken.ChangeState(EncodingToken.TokenState.Expired);
                                }
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Logging here keeps the loop alive, so the next pass still runs a minute
                    // later.
                    log.Error("Token expiration check fatal error.", exc);
                }
            }
        }

        public void Stop()
        {
            // Если процесс проверки функционирует, то останавливаем его
            if ((thrdExpiration != null) && thrdExpiration.IsAlive)
            {
                // Передаем команду завершения работы циклу проверки
                StopEvent.Set();
            }
            // The field is cleared even when the thread was not running.
            thrdExpiration = null;
        }

        public EncodingToken CreateToken()
        {
            lock (tokenLock)
            {
                var encTok = new EncodingToken();
                // Вычисляем требуемые поля самостоятельно.
                encTok.DbLayer = DbLayerQueryFactory.GetInstance(true).CreateEncodingTokenDbLayer();
                encTok.DbLayer.SetOwner(encTok);
                encTok.DbLayer.AddToDB();
                encTok.Value = Guid.NewGuid().ToString();
                // For example, a timeout of 5 minutes on a token created at 12:00 gives an
                // expiration of 12:05.
                encTok.ExpirationDate = DateTime.Now.AddMinutes(DWServerConfiguration.GetSingletonInstance().TokenTimeoutMinutes);
                return encTok;
            }
        }

        public bool CheckIsValidToken(string token)
        {
            lock (tokenLock)
            {
                using (var db = DbLayerQueryFactory.GetInstance(true))
                {
                    // This counts as valid when GetToken finds the value and the token is not
                    // marked expired; the expiration pass decides when a token expires.
                    var encTok = db.CreateEncodingTokenQueryDb().GetToken(token);
                    return encTok != null && encTok.State != EncodingToken.TokenState.Expired;
                }
            }
        }

        protected static readonly ILog log = LogManager.GetLogger(typeof(TokenServer));
    }
}
