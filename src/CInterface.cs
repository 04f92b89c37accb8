/*
 * Declares the contract the program calls to look up, save, delete, search and log records, and
 * hands out its implementation, PersonSvr, through the static instance method. Every abstract
 * method other than Dispose returns a bool for success and passes its data back through out
 * parameters. Lists and search results come back as a DataTable, a single record as a Hashtable,
 * and each save passes back a string key. Search criteria and log entries go in as a
 * NameValueCollection. A caller gets an object from instance, checks it for null, tests the bool
 * of each call before using the out values, and calls Dispose itself when done.
 */
using System.Collections.Specialized;
using System.Data ;
using System.Collections;
using PersonSvr;
namespace PersonSvr
{
	/// <summary>
	/// CInterface 的摘要说明。
	/// </summary>
	public abstract class CInterface
	{		
		
		#region 抽象属性
	
		/// <summary>
		/// Both properties are read-only in the contract, so a subclass can supply only a getter
		/// and callers can never assign them.
		/// </summary>
		public abstract string ErrMsg {get;}
		public abstract int MsgType {get;}
		#endregion

		#region 日志接口

		/// <summary>
		/// 添加异常日志
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public abstract bool writeExLog(NameValueCollection param);
		/// <summary>
		/// 添加操作日志
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public abstract bool writeOperLog(NameValueCollection param);

		#endregion

		#region 区域，科室，用户
		/// <summary>
		/// These lookups return whole lists as a DataTable: getArea narrows by the parent id it is
		/// given, while getDep and getEmployee take no filter. C# requires every implementation to
		/// assign an out parameter before it returns, even when it returns false, so test the bool
		/// rather than relying on dt.
		/// </summary>
		public abstract bool getArea(string fatherID,out DataTable dt) ;
		public abstract bool getDep(out DataTable dt) ;
		public abstract bool getEmployee(out DataTable dt) ;
		/// <summary>
		/// Returns one value as a string instead of a table, so the caller gets the name without
		/// reading columns.
		/// </summary>
		public abstract bool getAreaName(string areaID,out string areaName);
		public abstract bool getDictionary(string tableName,out DataTable dt);
		public abstract bool getCodeType(string codetype,out DataTable dt);
		/// <summary>
		/// Single-record reads fill a Hashtable, whose indexer returns null for a missing key
		/// instead of throwing. A caller that reads a field the implementation did not fill
		/// therefore gets null silently.
		/// </summary>
		public abstract bool getDepDataEntry(string dataID,out Hashtable dataEntry);
		public abstract bool getEmployeeDataEntry(string dataID,out Hashtable dataEntry);
		/// <summary>
		/// Each save takes the edited fields as a Hashtable and passes back a string named
		/// billcode. The matching delete takes a string parameter of that same name and returns
		/// only a bool.
		/// </summary>
		public abstract bool Depupdate( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool Depdelete(string billcode) ;
		public abstract bool Employeeupdate( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool Employeedelete(string billcode) ;
		#endregion 
		
		#region 基础库维护
		/// <summary>
		/// Follows the same read and save shape as the records below, but names its key id instead
		/// of billcode.
		/// </summary>
		public abstract bool getAppConfig(string id,out Hashtable dataEntry);
		public abstract bool updateAppConfig(Hashtable updateDataEntry,out string id);

		#endregion

		#region 个人信息部分
		
		/// <summary>
		/// This is the unprefixed read; update and delete further down are its unprefixed save and
		/// remove.
		/// </summary>
		public abstract bool getDataEntry(string dataID,out Hashtable dataEntry) ;


		
		#region 个人健康信息
		
		public abstract bool getInfoDataEntry(string dataID,out Hashtable dataEntry) ;
		/// <summary>
		/// Takes the same kind of dataID as getInfoDataEntry but returns a DataTable, so rows can
		/// come back instead of one Hashtable.
		/// </summary>
		public abstract bool getInfoDataTable(string dataID,out DataTable dt) ;
		/// <summary>
		/// /个人体检
		/// </summary>
		/// <param name="dataID"></param>
		/// <param name="dataEntry"></param>
		/// <returns></returns>
		public abstract bool getTJDataEntry(string dataID,out Hashtable dataEntry) ;
		
		#endregion
	
		#region 儿童

		
		public abstract bool getChildNewDataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getChildDataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getWomenOneDataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getWomenTwoDataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getWomenCHDataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getWomenCH42DataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getEduDataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getVacDataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getInfDataEntry(string dataID,out Hashtable dataEntry) ;
		/// <summary>
		/// 高血压信息
		/// </summary>
		/// <param name="dataID"></param>
		/// <param name="dataEntry"></param>
		/// <returns></returns>
		public abstract bool getMindInfoDataEntry(string dataID,out Hashtable dataEntry) ;
		/// <summary>
		/// 高血压随访
		/// </summary>
		/// <param name="dataID"></param>
		/// <param name="dataEntry"></param>
		/// <returns></returns>
		public abstract bool getMindDataEntry(string dataID,out Hashtable dataEntry) ;
		/// <summary>
		/// 糖尿病随访
		/// </summary>
		/// <param name="dataID"></param>
		/// <param name="dataEntry"></param>
		/// <returns></returns>
		public abstract bool getDiaDataEntry(string dataID,out Hashtable dataEntry) ;
		/// <summary>
		/// 高血压专案管理
		/// </summary>
		/// <param name="dataID"></param>
		/// <param name="dataEntry"></param>
		/// <returns></returns>
		public abstract bool getHypDataEntry(string dataID,out Hashtable dataEntry) ;
		#endregion
		#region 主项目编辑
		/// <summary>
		/// 个人主体检部分
		/// </summary>
		/// <param name="dataID"></param>
		/// <param name="dataEntry"></param>
		/// <returns></returns>
		public abstract bool getTJMainDataEntry(string dataID,out Hashtable dataEntry) ;
		/// <summary>
		/// The Main getters repeat the signatures of the detail getters above. Checked one by one,
		/// every detail getter except getInfoDataEntry has a Main form here.
		/// </summary>
		public abstract bool getWomenCHMainDataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getWomenCH42MainDataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getWomenOneMainDataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getWomenTwoMainDataEntry(string dataID,out Hashtable dataEntry) ;
		
		
		/// <summary>
		/// 儿童部分
		/// </summary>
		/// <param name="dataID"></param>
		/// <param name="dataEntry"></param>
		/// <returns></returns>
		
		
		public abstract bool getChildNewMainDataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getChildMainDataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getEduMainDataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getVacMainDataEntry(string dataID,out Hashtable dataEntry) ;
		public abstract bool getInfMainDataEntry(string dataID,out Hashtable dataEntry) ;
		/// <summary>
		/// 高血压信息主项目
		/// </summary>
		/// <param name="dataID"></param>
		/// <param name="dataEntry"></param>
		/// <returns></returns>
		public abstract bool getMindInfoMainDataEntry(string dataID,out Hashtable dataEntry) ;
		/// <summary>
		/// 高血压随访主项目
		/// </summary>
		/// <param name="dataID"></param>
		/// <param name="dataEntry"></param>
		/// <returns></returns>
		public abstract bool getMindMainDataEntry(string dataID,out Hashtable dataEntry) ;
		/// <summary>
		/// 糖尿病随访主项目
		/// </summary>
		/// <param name="dataID"></param>
		/// <param name="dataEntry"></param>
		/// <returns></returns>
		public abstract bool getDiaMainDataEntry(string dataID,out Hashtable dataEntry) ;
		/// <summary>
		/// 高血压专案管理
		/// </summary>
		/// <param name="dataID"></param>
		/// <param name="dataEntry"></param>
		/// <returns></returns>
		public abstract bool getHypMainDataEntry(string dataID,out Hashtable dataEntry) ;
		#endregion

		/// <summary>
		/// 儿童
		/// </summary>
		/// <param name="updateDataEntry"></param>
		/// <param name="billcode"></param>
		/// <returns></returns>
		public abstract bool Childupdate( Hashtable updateDataEntry,out string billcode) ;
		/// <summary>
		/// Deletes take only the key string and pass nothing back, so the bool is the only sign of
		/// whether a row was removed.
		/// </summary>
		public abstract bool Childdelete(string billcode) ;
		public abstract bool ChildNewupdate( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool ChildNewdelete(string billcode) ;
		/// <summary>
		/// This unprefixed pair has no record-type prefix, unlike the typed pairs around it.
		/// </summary>
		public abstract bool update( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool delete(string billcode) ;
		/// <summary>
		/// The info and tj pairs name their key id rather than billcode; the shape is otherwise the
		/// same as the other pairs.
		/// </summary>
		public abstract bool infoupdate( Hashtable updateDataEntry,out string id) ;
		public abstract bool infodelete(string id) ;
		public abstract bool tjupdate( Hashtable updateDataEntry,out string id) ;
		public abstract bool tjdelete(string id) ;
		public abstract bool WomenOneupdate( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool WomenOnedelete(string billcode) ;
		public abstract bool WomenTwoupdate( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool WomenTwodelete(string billcode) ;
		public abstract bool WomenCHupdate( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool WomenCHdelete(string billcode) ;
		public abstract bool WomenCH42update( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool WomenCH42delete(string billcode) ;
		public abstract bool Eduupdate( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool Edudelete(string billcode) ;
		public abstract bool Vacupdate( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool Vacdelete(string billcode) ;
		public abstract bool Infupdate( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool Infdelete(string billcode) ;
		/// <summary>
		/// 高血压信息
		/// </summary>
		/// <param name="updateDataEntry"></param>
		/// <param name="billcode"></param>
		/// <returns></returns>
		public abstract bool MindInfoupdate( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool MindInfodelete(string billcode) ;
		/// <summary>
		///  高血压随访
		/// </summary>
		/// <param name="updateDataEntry"></param>
		/// <param name="billcode"></param>
		/// <returns></returns>
		public abstract bool Mindupdate( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool Minddelete(string billcode) ;
		/// <summary>
		/// 糖尿病随访
		/// </summary>
		/// <param name="updateDataEntry"></param>
		/// <param name="billcode"></param>
		/// <returns></returns>
		public abstract bool Diaupdate( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool Diadelete(string billcode) ;
		/// <summary>
		/// 高血压专案管理
		/// </summary>
		/// <param name="updateDataEntry"></param>
		/// <param name="billcode"></param>
		/// <returns></returns>
		public abstract bool Hypupdate( Hashtable updateDataEntry,out string billcode) ;
		public abstract bool Hypdelete(string billcode) ;
		/// <summary>
		/// Each search takes its criteria as a NameValueCollection. That collection can hold
		/// several values under one key: its string indexer joins them with commas and returns null
		/// for an absent key. An implementation reading a criterion therefore sees either null or a
		/// comma-joined string.
		/// </summary>
		public abstract bool Infoquery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool TJquery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool Childnewquery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool ChildOnequery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool ChildTwoquery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool ChildThreequery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool WomenCHquery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool WomenOnequery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool WomenTwoquery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool WomenCH42query(NameValueCollection queryParams, out DataTable dt);
		public abstract bool Eduquery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool Vacquery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool Infquery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool MindInfoquery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool Mindquery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool Diaquery(NameValueCollection queryParams, out DataTable dt);
		public abstract bool Hypquery(NameValueCollection queryParams, out DataTable dt);
		
		/// <summary>
		/// These three share the search signature but carry no record-type prefix, so the criteria
		/// alone have to tell the implementation what to read.
		/// </summary>
		public abstract bool query(NameValueCollection queryParams,out DataTable dt) ;
		public abstract bool stat(NameValueCollection queryParams,out DataTable dt) ;
		public abstract bool errAnalyse(NameValueCollection queryParams,out DataTable dt) ;

		#endregion

		#region 释放资源

		/// <summary>
		/// CInterface does not implement IDisposable, so a using statement will not compile on a
		/// CInterface variable. Callers have to call Dispose explicitly, including on error paths.
		/// </summary>
		public abstract void Dispose();

		#endregion
		#region 实例创建
		/// <summary>
		/// Each call builds a new PersonSvr, so two callers share an object only if they pass the
		/// returned reference between them. Any exception from construction is caught and turned
		/// into null, which means a failed creation reaches the caller with no exception, only a
		/// null reference to check.
		/// </summary>
		public static CInterface instance(string param)
		{
			try
			{
				return new PersonSvr();
			}
			catch
			{
				return null;
			}
		}
		#endregion
	}
}
