using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

//XML Parsing Class
using CALRIVEX.Lib.XML;

namespace CALRIVEX.Lib.Alarm
{
    public enum AlarmControlCode : short
    {
        None = 0,
        AlarmAck,
        AlarmArm,
        AlarmDisarm,
        AlarmDeselect,
        /// <summary>
        /// Values 5 and 6 are skipped, so AlarmReset is 7 rather than the next sequential value.
        /// </summary>
        AlarmReset = 7,
    }
    public enum AlarmStatus : int
    {      
        //알람이 원격 클라이언트 프로그램에서 감시상태가 아닌 경우
        AlarmDisarmed = 0,

        //알람이 원격 클라이언트 프로그램에서 감시상태임을 나타내기 위해 사용합니다.
        AlarmArmed,

        //알람이 원격에서 발행된 경우 알람이 경보음을 울리면 이 플래그를 설정합니다.
        //이 상황에서 클라이언트 프로그램은 사용자 응답을 대기하며 대기시간이 경과되면
        //사용자가 응답에 대한 처리를 하지 않아도 경고가 확인응답되지 않는 상태로 변경됩니다.
        AlarmActive,

        //사용자에 의해 알람이 인식되었음을 나타냅니다.
        AlarmAcknowledge,

        //알람이 인식되었지만 트리거 소스가 여전히 활성 상태임을 나타냅니다.
        AlarmCleared,

        //에러사항 없이 Alarm 수신
        AlarmReset//유효하지 않은 상태 - 00000000000010101010000000000000(SendArm)
    }

    //알람을 보내는 장치를 지정합니다.
    public enum AlarmSrcDevType : int
    {
        Camera = 0,     //알람을 보내는 소스 장치가 카메라일 때
        DVR             //알람을 보내는 소스장치가 DVR일 때
    }

    public class AlarmSource
    {
        public int nSrcDevType { get; set; }
        public int nSrcLID { get; set; }
        public List<int> nAlarmID;
        public int nAckNum { get; set; }    //NOT USE
    }

    public enum SystemRequestType : short
    {
        None = 0,
        ResetAllAlarm,  //Reset all alarm on SmartEye next time you log on.
        AlarmArm,       //Put all alarm to AlarmArm state
        AlarmDisarm     //Put all alarm to AlarmDisarm state
    }

    //Alarm을 해지하기 위한 코드
    public class ClsAlarm
    {
        //Event Action Enable
        public const short ALARM_SELECT_MODE = 0;

        //현재 Alarm이 발생하여 카메라가 모두 선택되어있을 때 active된 카메라 ID 설정 - 모든 카메라 선택일 때
        public const int ALARM_ACTIVE_CAMERA_ID = -1;

        //Event의 행동을 로컬로 할 것인지, 서버로 할 것인지를 결정
        public static short[] AlarmAckControl = { (short)AlarmControlCode.AlarmAck, 32, 33, 34, 35, 36, 37, 38, 39, 40 };

        #region Alarm Resource Definition

        //캐쉬 경로\\Sound\\파일명.확장자 말고 그냥 파일명.확장자만 상수에 사용
        //알람 소리 파일 설정(english)
        public const string alarmbuzzerfile = "\\buzzer_alm.wav";
        //경로 앞으로 // = Library(.dll) 파일이 실행위치에 존재함.(현재는 쓰지 않음)
        public const string CACHE_SOUND_PATH = "cache\\Sound";

        private List<AlarmDataXML> _AlmDataXMLList;
        public List<AlarmData> AlmDataList { get; set; }

        public XMLServerInfo info { get; set; }

        #endregion

        #region Constructor

        public ClsAlarm()
        {
            AlmDataList = new List<AlarmData>();
            _AlmDataXMLList = new List<AlarmDataXML>();

        }

        #endregion

        #region Method

        //XML 읽기
        public long setXML()
        {
            //초기화
            if (_AlmDataXMLList.Count > 0)
            {
                _AlmDataXMLList.Clear();
            }

            ResultDat retVal = new ResultDat();

            // A -1 error code aborts before the definition list is refilled, leaving it empty
            // because it was already cleared.
            retVal = info.getStructureList(7, 0, (int)info.UnitID);

            if (retVal.ErrorCode == -1)
            {
                return -1;
            }

            // Malformed XmlData throws here, outside the per-element try, so it reaches the
            // caller.
            XElement xmlTree = XElement.Parse(retVal.XmlData);

            IEnumerable<XElement> result = from n in xmlTree.Descendants("Alarm") select n;

            XmlReader reader;

            AlarmDataXML myXMLStruct;

            // Each Alarm element is parsed on its own; an element that fails to parse is skipped
            // and the rest still load.
            foreach (var str in result)
            {
                try
                {
                    reader = str.CreateReader();

                    myXMLStruct = new AlarmDataXML();

                    // -1 marks a missing attribute, so an alarm without SrcDevType gets neither a
                    // camera nor a DVR label.
                    myXMLStruct.nSrcLID = -1;
                    myXMLStruct.nSrcDevType = -1;

                    while (reader.Read())
                    {
                        // Attributes are read from every element in the subtree, so a nested
                        // element with the same attribute name overwrites the outer value.
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.Name)
                                {
                                    case "LogicalID":
                                        myXMLStruct.nAlarmID = int.Parse(reader.Value);
                                        break;
                                    case "SrcType":
                                        myXMLStruct.nSrcType = int.Parse(reader.Value);
                                        break;
                                    case "SrcName":
                                        myXMLStruct.strSrcName = reader.Value;
                                        break;
                                    case "SrcDevType":
                                        myXMLStruct.nSrcDevType = int.Parse(reader.Value);
                                        break;
                                    case "SrcLID":
                                        myXMLStruct.nSrcLID = int.Parse(reader.Value);
                                        break;
                                    case "Display":

                                        myXMLStruct.strDisplay = reader.Value;
                                        break;
                                }
                            }
                        }
                    }
                    reader.Close();

                    if (myXMLStruct.nSrcDevType == (int)AlarmSrcDevType.Camera)
                    {
                        // Throws when Display is absent; the catch then drops this alarm entirely.
                        myXMLStruct.strDisplay = myXMLStruct.strDisplay.Trim();
                        myXMLStruct.strDisplay += " ";
                        myXMLStruct.strDisplay += "C";

                        // Global mode uses a 7-digit logical ID; otherwise a 2-digit unit ID and a
                        // 5-digit ID, e.g. display "Gate", unit 3, SrcLID 12 gives "Gate
                        // C0300012".
                        if (info.isGlobal)
                        {
                            myXMLStruct.strDisplay += myXMLStruct.nSrcLID.ToString("D7");
                        }
                        else
                        {
                            myXMLStruct.strDisplay = myXMLStruct.strDisplay + info.UnitID.ToString("D2") + myXMLStruct.nSrcLID.ToString("D5");
                        }

                    }
                    else if (myXMLStruct.nSrcDevType == (int)AlarmSrcDevType.DVR)
                    {
                        myXMLStruct.strDisplay = myXMLStruct.strDisplay.Trim();
                        myXMLStruct.strDisplay += " ";
                        myXMLStruct.strDisplay += "R";
                        // DVR labels always take the unit prefix, whatever isGlobal is, e.g. "Rec
                        // R0300012".
                        myXMLStruct.strDisplay = myXMLStruct.strDisplay + info.UnitID.ToString("D2") + myXMLStruct.nSrcLID.ToString("D5");
                    }

                    _AlmDataXMLList.Add(myXMLStruct);
                }

                catch
                {
                }
            }

            return 0;
        }

        /// <summary>
        /// The three arrays are read by the same index; a state or source array shorter than the ID
        /// array throws IndexOutOfRangeException.
        /// </summary>
        public void setAlarmState(int[] nAlarmIDList, short[] nAlarmStateList, short[] nSourceTypeList)
        {

            // Each call replaces the whole list rather than merging with earlier states.
            if (AlmDataList.Count != 0)
            {
                AlmDataList.Clear();
            }

            for (int i = 0; i < nAlarmIDList.Length; i++)
            {

                AlarmData st = new AlarmData();

                st.nAlarmID = nAlarmIDList[i];
                st.nAlarmState = nAlarmStateList[i];
                st.nSourceType = nSourceTypeList[i];

                if (_AlmDataXMLList != null)
                {
                    // The first definition with a matching ID wins; with duplicate IDs the later
                    // ones are never used.
                    for (int j = 0; j < _AlmDataXMLList.Count; j++)
                    {
                        if (_AlmDataXMLList[j].nAlarmID == st.nAlarmID)
                        {
                            st.myStructAlmXML = _AlmDataXMLList[j];
                            break;
                        }
                    }
                }

                AlmDataList.Add(st);
                st = null;
            }
        }

        #endregion

    }
}
