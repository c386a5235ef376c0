/*
 * One route segment: ID, name, lane, start and end mileage, survey status and remark, stored as a
 * message of those seven fields joined by '$' and decoded in the same order. Constructors and
 * EditElement set fields and compose the message, while the property setters change a field
 * without composing it again. The static members are shared by every instance: OdoDB holds an
 * odometer database and UnrouteKeywords the list that UnrouteKeyword checks. Distance and Heading
 * derive length and direction from begin and end, and a NULL status counts as zero length.
 */
using System;
using System.Collections;
using System.Linq;
using Core.Enum;
using Core.Data;
using NORRETO;

namespace Core.Route
{
    /// <summary>
    /// 路線
    /// </summary>
    public class Element : Data.AbElement
    {
        /// <summary>
        /// Grid column indexes of ManagementForm, in the designer's order.
        /// </summary>
        public enum Column { ID, NAME, LANE, BEGIN, END, STATUS, REMARKS }

        #region Required static variable
        /// <summary>
        /// Odometer 資料, 用來換算里程數
        /// </summary>
        private static Devices.Odometer.Database odoDB;
        /// <summary>
        /// Write-only; the odometer Database assigns itself here in DatabaseExtraSetting and
        /// DatabaseExtraSetting2.
        /// </summary>
        public static Devices.Odometer.Database OdoDB { set { odoDB = value; } }

        private static System.Collections.ArrayList unroute = new ArrayList();
        /// <summary>
        /// Replaces the whole list; UnrouteKeyword reads it, isRoute does not.
        /// </summary>
        public static System.Collections.ArrayList UnrouteKeywords { set { unroute = value; } }
        #endregion

        #region Required variable
        /// <summary>
        /// 路線編號
        /// </summary>
        private string id = "";
        /// <summary>
        /// 路線名稱
        /// </summary>
        private string name = "";
        /// <summary>
        /// 車道
        /// </summary>
        private string lane = "1";
        /// <summary>
        /// 起點
        /// </summary>
        private double begin = 0;
        /// <summary>
        /// 終點
        /// </summary>
        private double end = 1;
        /// <summary>
        /// 路段狀態
        /// </summary>
        private ProjectStatusEnum status;
        /// <summary>
        /// 備註
        /// </summary>
        private string remark;
        #endregion
        #region Creator
        /// <summary>
        /// 建立路線資料
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="lane"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        public Element(string id, string name, string lane, double begin, double end, string status, string remark)
        {
            // The key stays 0 until SetKey assigns one.
            key = 0;
            this.id = id;
            this.name = name;
            this.lane = lane;
            this.begin = begin;
            this.end = end;
            this.status = Core.Enum.Convert.ToStatusEnum(status);
            this.remark = remark;
            ComposeMessage();
        }
        /// <summary>
        /// 建立路線資料
        /// </summary>
        /// <param name="key"></param>
        /// <param name="message"></param>
        public Element(string key, string message)
        {
            this.key = System.Convert.ToInt64(key);
            this.message = message;
            DecomposeMessage();
        }
        /// <summary>
        /// 建立路線資料
        /// </summary>
        /// <param name="key"></param>
        /// <param name="name"></param>
        /// <param name="begin"></param>
        /// <param name="end"></param>
        public Element(long key, string name, double begin, double end, string remark)
        {
            // id stays empty, lane "1" and status at its default value.
            this.key = key;
            this.name = name;
            this.begin = begin;
            this.end = end;
            this.remark = remark;
            ComposeMessage();
        }
        public Element(long key, string id, string name, string lane, double begin, double end, string remark)
        {
            this.key = key;
            this.id = id;
            this.name = name;
            this.lane = lane;
            this.begin = begin;
            this.end = end;
            this.remark = remark;
            ComposeMessage();
        }
        public Element(long key, string id, double begin)
        {
            this.key = key;
            this.id = id;
            this.name = "";
            this.lane = "0";
            // end is begin + 1 and lane is "0", e.g. begin 12.3 gives end 13.3.
            this.begin = System.Convert.ToDouble(begin);
            this.end = this.begin + 1;
            this.remark = "";
            ComposeMessage();
        }

        public void SetKey(long key)
        {
            // The message is not composed again, since the key is not part of it.
            this.key = key;
        }

        public void EditElement(string id, string name, string lane, double begin, double end, string status, string remark)
        {
            this.id = id;
            this.name = name;
            this.lane = lane;
            this.begin = begin;
            this.end = end;
            this.status = Core.Enum.Convert.ToStatusEnum(status);
            this.remark = remark;
            ComposeMessage();
        }
        #endregion

        #region Transformer
        /// <summary>
        /// 從資訊編碼成字串
        /// </summary>
        public override string ComposeMessage()
        {
            // E.g. ID "R1", name "Main", lane "2", begin 12.5 and end 14 give "R1$Main$2$12.5$14$"
            // followed by the status name, '$' and the remark; a '$' inside any field would shift
            // the fields on decoding.
            return message = id + "$" + name + "$" + lane + "$" + begin + "$" + end + "$" + status + "$" + remark;
        }
        /// <summary>
        /// 從字串解碼資訊
        /// </summary>
        public override void DecomposeMessage()
        {
            // Needs at least seven '$' fields, and fewer throw IndexOutOfRangeException; begin and
            // end must parse as numbers.
            string[] substring = message.Split('$');
            id = substring[0];
            name = substring[1];
            lane = substring[2];
            begin = System.Convert.ToDouble(substring[3]);
            end = System.Convert.ToDouble(substring[4]);
            status = Core.Enum.Convert.ToStatusEnum(substring[5]);
            remark = substring[6];
        }
        /// <summary>
        /// 回應路線資訊檔案的檔頭內容
        /// </summary>
        /// <returns></returns>
        protected override string MessageHeader()
        { return "ID $ Name $ Lane $ Begin $ End $ Status $ Remark"; }
        /// <summary>
        /// 如果此行路線資料的內容發現有路段不屬於路線內的關鍵字，回應假，反之回應真
        /// </summary>
        public bool isRoute
        {
            get
            {
                // Substring test over the whole message, so a keyword anywhere, even in the remark
                // or ID, marks the segment as not part of the route; the list used is
                // Configuration.UnrouteKeyWords, not the static one.
                foreach (string s in Configuration.UnrouteKeyWords)
                {
                    if (message.Contains(s)) return false;
                }
                return true;
            }
        }
        /// <summary>
        /// 如果此行包含不屬於路線內的關鍵字，回應該關鍵字，反之回應空字串
        /// </summary>
        public string UnrouteKeyword
        {
            get
            {
                // Returns the first matching keyword in list order, e.g. keyword "ramp" and name
                // "North ramp" give "ramp".
                foreach (string s in unroute)
                {
                    if (message.Contains(s)) return s;
                }
                return "";
            }
        }
        #endregion

        public override bool Equals(object obj)
        {
            // Direct cast: a non-Element argument throws InvalidCastException and null throws at
            // comp.ID. All seven fields are compared and the key is not.
            Element comp = (Element)obj;
            if (ID != comp.ID) return false;
            else if (Name != comp.Name) return false;
            else if (Lane != comp.Lane) return false;
            else if (Begin != comp.Begin) return false;
            else if (End != comp.End) return false;
            else if (StatusString != comp.StatusString) return false;
            else if (Remarks != comp.Remarks) return false;
            else return true;
        }
        /// <summary>
        /// Return id to customize the message to be shown in the map
        /// </summary>
        public override string GPSMessage
        {
            // The map label is the route ID alone.
            get { return id; }
        }
        /// <summary>
        /// Return the text color to be shown in the map
        /// </summary>
        public override System.Drawing.Color GPSColor
        {
            get 
            {
                // One colour per element type, kept in the shared AbElement.ColorList and picked
                // once by Drawing.Colors.NewColor from the colours already taken, so every route
                // element draws in the same colour.
                if (!AbElement.ColorList.ContainsKey(typeof(Element).ToString()))
                    AbElement.ColorList.Add(typeof(Element).ToString(), Drawing.Colors.NewColor(AbElement.ColorList.Values));
                return AbElement.ColorList[typeof(Element).ToString()]; 
            }
        }

        /// <summary>
        /// 路線編號
        /// </summary>
        public string ID { get { return id; } }
        /// <summary>
        /// 路線簡稱
        /// </summary>
        public string Name { get { return name; } }
        /// <summary>
        /// 車道
        /// </summary>
        public string LaneString { get { return lane.ToString(); } }
        /// <summary>
        /// 車行方向起點里程
        /// </summary>
        public double Begin
        {
            get { return begin; }
            // The Begin, End and Status setters change only the field; the message, and with it
            // isRoute and UnrouteKeyword, keeps the old text until ComposeMessage runs.
            set { begin = value; }
        }
        /// <summary>
        /// 車行方向終點里程
        /// </summary>
        public double End
        {
            get { return end; }
            set { end = value; }
        }
        /// <summary>
        /// 里程起點
        /// </summary>
        public string BeginString
        { get { return begin.ToString("0.000").Replace('.', '+'); } }
        /// <summary>
        /// 里程訖點
        /// </summary>
        public string EndString
        { get { return end.ToString("0.000").Replace('.', '+'); } }
        /// <summary>
        /// 車道
        /// </summary>
        public string Lane { get { return lane; } }
        /// <summary>
        /// 路段狀態
        /// </summary>
        public Core.Enum.ProjectStatusEnum Status
        { get { return status; } set { status = value; } }
        /// <summary>
        /// 路段調查狀態
        /// </summary>
        public string StatusString
        { get { return System.Convert.ToString(status); } }
        /// <summary>
        /// 備註
        /// </summary>
        public string Remarks { get { return remark; } }

        /// <summary>
        /// 路段距離(公尺)
        /// </summary>
        public double Distance
        {
            get
            {
                // Absolute difference, so begin 5 and end 3 give 2 while Heading gives -1; a NULL
                // status gives 0.
                if (status != ProjectStatusEnum.NULL) return System.Math.Abs(end - begin);
                else return 0;
            }
        }
        /// <summary>
        /// 路段方向
        /// </summary>
        public double Heading { get { return (end >= begin) ? 1 : -1; } }
    }
}
