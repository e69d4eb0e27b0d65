using Npgsql;
using NpgsqlTypes;
using System.IO; //ファイル操作用

namespace CALRIVEX.Lib.ClsPostgreSQL
{
    //検索結果リスト用クラス
    public class SearchResult
    {
        /// <summary>
        /// Every field here is a string, so timestamps, zone offsets and flags arrive as text and
        /// must be parsed by the caller; a null field is left as is.
        /// </summary>
        public string dvr;                
        //DVR識別子 length = 3 "_DC"floating"movie3"
        public string CameraID;        
        //カメラID length = 12 0-filled hex
        public string start;             
        //撮像開始　UTC日時 
        public string fin;               
        //同fin 
        public string tzn;               
        //タイムゾーン　&lt;+-&gt;
        public string dst;               
        //サマー/ウィンタータイム　&lt;0/1&gt;
        public string eventtype;         
        //記録イベント "0"固定
        public string format;            
        //ビデオフォーマット "3"固定
    }

    //アラーム検索結果用クラス
    public class AlmResult
    {
        /// <summary>
        /// All alarm fields are strings; the date is UTC seconds with millisecond precision, and
        /// tzn with dst is needed to show local time.
        /// </summary>
        public string lalm;              
        //警報内容 lalm_t = 69 lalm (64) + "0x0" + unit(3) + "0x0"
        public string unit;              
        //DVCUNIT(short) = 3
        public string date;              
        //警報日時　UTC秒 0.001
        public string tzn;               
        //タイムゾーン　符号付き
        public string trigger;           
        //アラーム開始トリガー "by_movie"
        public string action;            
        //アラーム終了トリガー "by_eom"
        public string ope;               
        //アラーム操作ログID        
        public string dst;               
        //サマー/ウィンタータイム
    }

    //アラーム検索結果用クラス（非同期検索用）
    //AlmResultAsync構造体はC++側の interface部をそのままC#クラスに変換しただけ。
    public class AlmResultAsync
    {
        /// <summary>
        /// This class has the same fields as AlmResult except that the alarm time is named utctime
        /// instead of date, so code copying between the two must map that field by hand.
        /// </summary>
        public string lalm;      //警報内容    - lalm_t = 69 lalm (64) + "0x0" + unit(3) + "0x0"
        public string unit;      //操作DVCUNIT - short = 3
        public string utctime;   //UTC時刻     - UTC秒 0.001
        public string tzn;       //タイムゾーン - 符号付き
        public string trigger;   //アラーム開始トリガー "by_movie"
        public string action;    //アラーム終了トリガー "by_eom"
        public string ope;       //アラーム操作ログID
        public string dst;       //サマー/ウィンタータイム
    }

    //火災履歴検索結果用クラス
    public class FireLogResult
    {
        /// <summary>
        /// The time is UTC seconds, and tzn and dst must be applied together to get the local time
        /// of the fire event.
        /// </summary>
        public string dttm;       //発生日時(UTC秒)
        public string tzn;        //タイムゾーン（e.g. +09:00）
        public string dst;        //サマー/ウィンタータイム (dst = 1"on"/0"off")
        public string fire_unit;  //火災の状態（F1～F4）
        public string zone_area;  //ゾーン／エリア
        public string addr_point; //アドレスポイント
        public string textmes;    //火災メッセージテキスト
        public string source;     //機種
    }

    //操作履歴検索結果用クラス検索結果用クラス
    //OpeLogResult構造体はC++側の interface部をそのままC#クラスに変換しただけ。
    public class OpeLogResult
    {
        /// <summary>
        /// The comments give the fixed char lengths of the matching fields; a string is not cut to
        /// those lengths when stored here, so longer values must be checked before they are passed
        /// on.
        /// </summary>
        public string dttm;       //操作日時(dttm_t) - UTC秒　0.001
        public string tzn;        //タイムゾーン（e.g. +09:00） - 符号付 
        public string dst;        //サマー/ウィンタータイム (dst = 1"on"/0"off") 
        public string unit;       //操作DVCUNIT（DVCID_t） - short = 3
        public string opetype;    //操作種別（"系統切替"など）char* = 64
        public string opeid;      //操作IDN - char* = 16
        public string opename;    //操作ユーザ名 - char* = 40
        public string ctrlid;     //コントローラID char* = 32
        public string ctrlname;   //コントローラ名 - char* = 64
        public string monitor;    //モニタ名 - char* = 64
        public string camera;     //カメラ名 - char* = 20
        public string recorder;   //記録設備名 - char* = 64
        public string param;      //補足情報 - char* = 128
        public string msgid;      //メッセージID - char* = 64
        public string msgdesc;    //入力メッセージ/説明 - char* = 512
    };
}
