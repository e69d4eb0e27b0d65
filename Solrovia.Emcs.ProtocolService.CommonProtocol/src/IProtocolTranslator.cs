using System;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    internal class ObjectWithTimeToLive
    {
        private readonly object obj;
        private readonly DateTime expiry;

        public object Object
        {
            get { return obj; }
        }

        public DateTime Expiry
        {
            get { return expiry; }
        }

        public ObjectWithTimeToLive(object obj, DateTime expiry)
        {
            this.obj = obj;
            this.expiry = expiry;
        }
    }

    public class FifoQueueWithTimeToLive
    {
        private TimeSpan timeToLive;
        private System.Collections.ArrayList list;

        public FifoQueueWithTimeToLive(TimeSpan timeToLive)
        {
            this.timeToLive = timeToLive;
            this.list = new System.Collections.ArrayList();
        }
        public object GetFirstValidObject
        {
            get
            {
                int begin = -1;
                for (int loop = 0; loop < list.Count; loop++)
                {
                    if ((list[loop] as ObjectWithTimeToLive).Expiry > DateTime.Now)
                    {
                        begin = loop;
                        break;
                    }
                }

                if (begin == 0)
                {
                    return (list[0] as ObjectWithTimeToLive).Object;
                }
                else if (begin > 0)
                {
                    list.RemoveRange(0, begin);
                    return (list[0] as ObjectWithTimeToLive).Object;
                }
                else
                    return null;
            }
        }

        public int Count
        {
            get { return list.Count; }
        }
        public void Add(object value)
        {
            list.Add(new ObjectWithTimeToLive(value, DateTime.Now + timeToLive));
        }

        public void RemoveFirstObject()
        {
            if( list.Count > 0 )
                list.RemoveAt(0);
        }

        public void Reset()
        {
            list.Clear();
        }
    }

#if OTHER_VERSION
    public interface IProtocolTranslator<T>
    {
        T ToMessage(System.IO.Stream reader);

        byte[] ToStream(T message);
        byte[] GetStartOfText();
    }
#endif

}
