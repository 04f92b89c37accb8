using System.Data;
using System.Collections.Specialized;

namespace PersonSvr
{
    /// <summary>
    /// Implementation returned by CInterface.instance. Every member succeeds without touching any
    /// store: reads give back empty containers, writes and deletes return true, and no keys are
    /// produced.
    /// </summary>
    class PersonSvr:CInterface
    {

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public override void Dispose()
        {

        }
        #region 抽象属性
       
        /// <summary>
        /// Returns "0" even though no call ever fails here, so callers that show ErrMsg on success
        /// will show "0".
        /// </summary>
        public override string ErrMsg
        {
            get
            {
                return "0";
            }
        }
        /// <summary>
        /// Always 0, matching the ErrMsg value of "0".
        /// </summary>
        public override int MsgType
        {
            get
            {
                return 0;
            }
        }
        #endregion
        /// <summary>
        /// Nothing is recorded; true only means the call returned.
        /// </summary>
        public override bool writeExLog(NameValueCollection param)
        {
            return true;
        }
        /// <summary>
        /// Same as writeExLog: the entry is not kept anywhere.
        /// </summary>
        public override bool writeOperLog(NameValueCollection param)
        {
            return true;
        }
        /// <summary>
        /// The table is named "data" but has no columns or rows, so code that reads a column by
        /// name will fail at that point, not here.
        /// </summary>
        public override bool getArea(string fatherID, out DataTable dt)
        {
            dt=new DataTable("data");
            return true;
        }
        public override bool getDep(out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool getEmployee(out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        /// <summary>
        /// Gives back an empty name rather than null, so callers can concatenate it without a null
        /// check.
        /// </summary>
        public override bool getAreaName(string areaID, out string areaName)
        {
            areaName = "";
            return true;
        }
        public override bool getDictionary(string tableName, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool getCodeType(string codetype, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        /// <summary>
        /// Hashtable reads give back an empty table, never null, so indexing a key yields null
        /// instead of throwing.
        /// </summary>
        public override bool getDepDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getEmployeeDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        /// <summary>
        /// billcode comes back empty, so a caller that stores it as the new record key stores an
        /// empty key.
        /// </summary>
        public override bool Depupdate(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        /// <summary>
        /// Reports success for any billcode, including null or one that matches no record.
        /// </summary>
        public override bool Depdelete(string billcode)
        {
            return true;
        }
        public override bool Employeeupdate(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool Employeedelete(string billcode)
        {
            return true;
        }
        /// <summary>
        /// Returns an empty entry whatever the id; settings read through this come back with no
        /// keys.
        /// </summary>
        public override bool getAppConfig(string id, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        /// <summary>
        /// The id is empty; nothing is saved.
        /// </summary>
        public override bool updateAppConfig(System.Collections.Hashtable updateDataEntry, out string id)
        {
            id = "";
            return true;
        }
        /// <summary>
        /// Every get...DataEntry in this class follows this form: a fresh empty Hashtable and true,
        /// whatever the dataID, including null.
        /// </summary>
        public override bool getDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        #region 个人健康信息
        public override bool getInfoDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        /// <summary>
        /// Gives back the same empty "data" table as the other table reads.
        /// </summary>
        public override bool getInfoDataTable(string dataID, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool getTJDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        #endregion
        #region 健康体检
        /// <summary>
        /// 1.2	健康体检
        /// </summary>
        /// <param name="dataID"></param>
        /// <param name="dataEntry"></param>
        /// <returns></returns>
        public override bool getTJMainDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        #endregion
        #region 儿童
        /// <summary>
        /// The child, maternal, education, vaccination, infectious-disease and follow-up reads
        /// below all follow the same rule: each call builds a new empty Hashtable, so two calls
        /// never share one.
        /// </summary>
        public override bool getChildNewDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getChildDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getWomenOneDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getWomenTwoDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getWomenCHDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getWomenCH42DataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getEduDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getVacDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getInfDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getMindInfoDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getMindDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getDiaDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getHypDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }

        #endregion
        #region 主项目编辑
        /// <summary>
        /// The main-item reads match the full reads: empty Hashtable and true.
        /// </summary>
        public override bool getChildNewMainDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getChildMainDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getWomenCHMainDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getWomenCH42MainDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getWomenOneMainDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getWomenTwoMainDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getEduMainDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getVacMainDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getInfMainDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getMindInfoMainDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getMindMainDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getDiaMainDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        public override bool getHypMainDataEntry(string dataID, out System.Collections.Hashtable dataEntry)
        {
            dataEntry = new System.Collections.Hashtable();
            return true;
        }
        #endregion
        /// <summary>
        /// The update methods below all set their key to "" and return true; the delete methods all
        /// return true for any key. Changes passed in updateDataEntry are not read.
        /// </summary>
        public override bool Childupdate(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool Childdelete(string billcode)
        {
            return true;
        }
        public override bool ChildNewupdate(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool ChildNewdelete(string billcode)
        {
            return true;
        }
        /// <summary>
        /// General update used for records that have no specific update method; it follows the same
        /// rule.
        /// </summary>
        public override bool update(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool delete(string billcode)
        {
            return true;
        }
        /// <summary>
        /// Sets id rather than billcode to "", keeping the same rule.
        /// </summary>
        public override bool infoupdate(System.Collections.Hashtable updateDataEntry, out string id)
        {
            id = "";
            return true;
        }
        public override bool infodelete(string id)
        {
            return true;
        }
        /// <summary>
        /// Same rule as infoupdate, for checkup records.
        /// </summary>
        public override bool tjupdate(System.Collections.Hashtable updateDataEntry, out string id)
        {
            id = "";
            return true;
        }
        public override bool tjdelete(string id)
        {
            return true;
        }
        public override bool WomenOneupdate(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool WomenOnedelete(string billcode)
        {
            return true;
        }
        public override bool WomenTwoupdate(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool WomenTwodelete(string billcode)
        {
            return true;
        }
        public override bool WomenCHupdate(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool WomenCHdelete(string billcode)
        {
            return true;
        }
        public override bool WomenCH42update(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool WomenCH42delete(string billcode)
        {
            return true;
        }
        public override bool Eduupdate(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool Edudelete(string billcode)
        {
            return true;
        }
        public override bool Vacupdate(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool Vacdelete(string billcode)
        {
            return true;
        }
        public override bool Infupdate(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool Infdelete(string billcode)
        {
            return true;
        }
        public override bool MindInfoupdate(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool MindInfodelete(string billcode)
        {
            return true;
        }
        public override bool Mindupdate(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool Minddelete(string billcode)
        {
            return true;
        }
        public override bool Diaupdate(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool Diadelete(string billcode)
        {
            return true;
        }
        public override bool Hypupdate(System.Collections.Hashtable updateDataEntry, out string billcode)
        {
            billcode = "";
            return true;
        }
        public override bool Hypdelete(string billcode)
        {
            return true;
        }
        /// <summary>
        /// Every query method below ignores queryParams, even null, and gives back a new
        /// column-less table named "data".
        /// </summary>
        public override bool Infoquery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool TJquery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool Childnewquery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool ChildOnequery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool ChildTwoquery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        /// <summary>
        /// ChildOnequery, ChildTwoquery and ChildThreequery give back identical empty tables, so
        /// the three cannot be told apart from their output.
        /// </summary>
        public override bool ChildThreequery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool WomenCHquery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool WomenOnequery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool WomenTwoquery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool WomenCH42query(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool Eduquery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool Vacquery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool Infquery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool MindInfoquery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool Mindquery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool Diaquery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool Hypquery(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        /// <summary>
        /// query, stat and errAnalyse give no rows either, so totals built from their output come
        /// to zero.
        /// </summary>
        public override bool query(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        public override bool stat(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
        /// <summary>
        /// With no rows, a caller that loops over the result does nothing; one that reads row 0
        /// will throw.
        /// </summary>
        public override bool errAnalyse(NameValueCollection queryParams, out DataTable dt)
        {
            dt = new DataTable("data");
            return true;
        }
    }
}
