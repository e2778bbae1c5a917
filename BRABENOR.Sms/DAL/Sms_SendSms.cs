/*
 * Reads and writes rows of the Sms_SendSms table through the Sms_SendSms model, using SQL that
 * DbConfig.DbHelperSQL runs. Exists, Add, Update, Delete and GetModel work on one row keyed by
 * SmsID and pass every value as a typed parameter. DeleteList and both GetList overloads build
 * their statements from caller strings. The Add and Update overloads with out parameters build the
 * same statements but do not run them; they hand back the SQL text and parameter array so the
 * caller can run them itself. Inserts and updates write the same 31 data columns in the same
 * order, and every parameter array is filled by index in that order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BRABENOR.Sms.DBUtility;
using BRABENOR.Sms.Model;
namespace BRABENOR.Sms.DAL
{
	/// <summary>
	/// 数据访问类:Sms_SendSms
	/// </summary>
	public class Sms_SendSms
	{
		public Sms_SendSms()
		{}
        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(long SmsID)
		{
			// Counts rows whose SmsID equals the argument and lets the helper's Exists turn that
			// count into a bool, so a missing id gives false rather than an exception.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from Sms_SendSms");
			strSql.Append(" where SmsID=@SmsID");
			SqlParameter[] parameters = {
					new SqlParameter("@SmsID", SqlDbType.BigInt)
			};
			parameters[0].Value = SmsID;

			return DbConfig.DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
        public Int64 Add(BRABENOR.Sms.Model.Sms_SendSms model)
		{
			// SmsID is not among the inserted columns because the database assigns it. ts is also
			// never written by this class; it is only read back by GetModel and GetList.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into Sms_SendSms(");
			strSql.Append("ComeFrom,Receivers,ReceiverCount,SendDate,SendCompanyID,SendContent,CountPerSim,SendedCount,PayCount,RealCount,Status,IsOver,RrID,SuccessCount,PayCount1,FailCount,BlackWords,ErrorMobiles,BlackMobiles,ErrMsg,Remark,BranchID,ClientID,OperatorID,Type,IsFixedTime,FixedTime,NextSendTime,SendTimes,ReturnCode,FlowNum)");
			strSql.Append(" values (");
			strSql.Append("@ComeFrom,@Receivers,@ReceiverCount,@SendDate,@SendCompanyID,@SendContent,@CountPerSim,@SendedCount,@PayCount,@RealCount,@Status,@IsOver,@RrID,@SuccessCount,@PayCount1,@FailCount,@BlackWords,@ErrorMobiles,@BlackMobiles,@ErrMsg,@Remark,@BranchID,@ClientID,@OperatorID,@Type,@IsFixedTime,@FixedTime,@NextSendTime,@SendTimes,@ReturnCode,@FlowNum)");
			// Running the identity select in the same batch as the insert makes the statement
			// return the key just generated in this session, and Add returns that value as the new
			// SmsID.
			strSql.Append(";select @@IDENTITY");
			// Each entry must sit at the same position as its placeholder and its column in the
			// statement above, because the values below are assigned by index. Adding a column
			// means adding it to the column list, the placeholder list, this array and the
			// assignments, in matching order.
			SqlParameter[] parameters = {
					new SqlParameter("@ComeFrom", SqlDbType.Int,4),
					new SqlParameter("@Receivers", SqlDbType.Text),
					new SqlParameter("@ReceiverCount", SqlDbType.Int,4),
					new SqlParameter("@SendDate", SqlDbType.DateTime),
					new SqlParameter("@SendCompanyID", SqlDbType.BigInt,8),
					new SqlParameter("@SendContent", SqlDbType.VarChar,1000),
					new SqlParameter("@CountPerSim", SqlDbType.Int,4),
					new SqlParameter("@SendedCount", SqlDbType.Int,4),
					new SqlParameter("@PayCount", SqlDbType.Int,4),
					new SqlParameter("@RealCount", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@IsOver", SqlDbType.Int,4),
					new SqlParameter("@RrID", SqlDbType.VarChar,60),
					new SqlParameter("@SuccessCount", SqlDbType.Int,4),
					new SqlParameter("@PayCount1", SqlDbType.Int,4),
					new SqlParameter("@FailCount", SqlDbType.Int,4),
					new SqlParameter("@BlackWords", SqlDbType.Text),
					new SqlParameter("@ErrorMobiles", SqlDbType.Text),
					new SqlParameter("@BlackMobiles", SqlDbType.Text),
					new SqlParameter("@ErrMsg", SqlDbType.Text),
					new SqlParameter("@Remark", SqlDbType.VarChar,255),
					new SqlParameter("@BranchID", SqlDbType.BigInt,8),
					new SqlParameter("@ClientID", SqlDbType.BigInt,8),
					new SqlParameter("@OperatorID", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@IsFixedTime", SqlDbType.Int,4),
					new SqlParameter("@FixedTime", SqlDbType.DateTime),
					new SqlParameter("@NextSendTime", SqlDbType.DateTime),
					new SqlParameter("@SendTimes", SqlDbType.Int,4),
					new SqlParameter("@ReturnCode", SqlDbType.Int,4),
					new SqlParameter("@FlowNum", SqlDbType.VarChar,60)};
			// Index 0 is ComeFrom and index 30 is FlowNum. Shifting any one assignment would
			// silently store a value in the wrong column whenever the types happen to be
			// compatible.
			parameters[0].Value = model.ComeFrom;
			parameters[1].Value = model.Receivers;
			parameters[2].Value = model.ReceiverCount;
			parameters[3].Value = model.SendDate;
			parameters[4].Value = model.SendCompanyID;
			parameters[5].Value = model.SendContent;
			parameters[6].Value = model.CountPerSim;
			parameters[7].Value = model.SendedCount;
			parameters[8].Value = model.PayCount;
			parameters[9].Value = model.RealCount;
			parameters[10].Value = model.Status;
			parameters[11].Value = model.IsOver;
			parameters[12].Value = model.RrID;
			parameters[13].Value = model.SuccessCount;
			parameters[14].Value = model.PayCount1;
			parameters[15].Value = model.FailCount;
			parameters[16].Value = model.BlackWords;
			parameters[17].Value = model.ErrorMobiles;
			parameters[18].Value = model.BlackMobiles;
			parameters[19].Value = model.ErrMsg;
			parameters[20].Value = model.Remark;
			parameters[21].Value = model.BranchID;
			parameters[22].Value = model.ClientID;
			parameters[23].Value = model.OperatorID;
			parameters[24].Value = model.Type;
			parameters[25].Value = model.IsFixedTime;
			parameters[26].Value = model.FixedTime;
			parameters[27].Value = model.NextSendTime;
			parameters[28].Value = model.SendTimes;
			parameters[29].Value = model.ReturnCode;
			parameters[30].Value = model.FlowNum;

            // GetSingle returns the first column of the first row, which here is the identity
            // value from the trailing select.
            object obj = DbConfig.DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result is reported as 0, so callers can treat 0 as "no key came back". A real
            // key is never compared against it here.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // Convert.ToInt64 accepts the numeric type that the identity select yields. For
                // example, a decimal value of 1532 becomes the long 1532.
                return Convert.ToInt64(obj);
            }
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(BRABENOR.Sms.Model.Sms_SendSms model,out string strSQL,out SqlParameter[] parameters)
        {
            // Builds the same insert as the Add above but without the trailing identity select.
            // Nothing is executed and no key comes back, which lets the caller run this statement
            // together with others, for example in one batch.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Sms_SendSms(");
            strSql.Append("ComeFrom,Receivers,ReceiverCount,SendDate,SendCompanyID,SendContent,CountPerSim,SendedCount,PayCount,RealCount,Status,IsOver,RrID,SuccessCount,PayCount1,FailCount,BlackWords,ErrorMobiles,BlackMobiles,ErrMsg,Remark,BranchID,ClientID,OperatorID,Type,IsFixedTime,FixedTime,NextSendTime,SendTimes,ReturnCode,FlowNum)");
            strSql.Append(" values (");
            strSql.Append("@ComeFrom,@Receivers,@ReceiverCount,@SendDate,@SendCompanyID,@SendContent,@CountPerSim,@SendedCount,@PayCount,@RealCount,@Status,@IsOver,@RrID,@SuccessCount,@PayCount1,@FailCount,@BlackWords,@ErrorMobiles,@BlackMobiles,@ErrMsg,@Remark,@BranchID,@ClientID,@OperatorID,@Type,@IsFixedTime,@FixedTime,@NextSendTime,@SendTimes,@ReturnCode,@FlowNum)");
            // This array is built separately and assigned to the out parameter only at the end, so
            // both outputs are set together once the statement is complete.
            SqlParameter[] parameters1 = {
					new SqlParameter("@ComeFrom", SqlDbType.Int,4),
					new SqlParameter("@Receivers", SqlDbType.Text),
					new SqlParameter("@ReceiverCount", SqlDbType.Int,4),
					new SqlParameter("@SendDate", SqlDbType.DateTime),
					new SqlParameter("@SendCompanyID", SqlDbType.BigInt,8),
					new SqlParameter("@SendContent", SqlDbType.VarChar,1000),
					new SqlParameter("@CountPerSim", SqlDbType.Int,4),
					new SqlParameter("@SendedCount", SqlDbType.Int,4),
					new SqlParameter("@PayCount", SqlDbType.Int,4),
					new SqlParameter("@RealCount", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@IsOver", SqlDbType.Int,4),
					new SqlParameter("@RrID", SqlDbType.VarChar,60),
					new SqlParameter("@SuccessCount", SqlDbType.Int,4),
					new SqlParameter("@PayCount1", SqlDbType.Int,4),
					new SqlParameter("@FailCount", SqlDbType.Int,4),
					new SqlParameter("@BlackWords", SqlDbType.Text),
					new SqlParameter("@ErrorMobiles", SqlDbType.Text),
					new SqlParameter("@BlackMobiles", SqlDbType.Text),
					new SqlParameter("@ErrMsg", SqlDbType.Text),
					new SqlParameter("@Remark", SqlDbType.VarChar,255),
					new SqlParameter("@BranchID", SqlDbType.BigInt,8),
					new SqlParameter("@ClientID", SqlDbType.BigInt,8),
					new SqlParameter("@OperatorID", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@IsFixedTime", SqlDbType.Int,4),
					new SqlParameter("@FixedTime", SqlDbType.DateTime),
					new SqlParameter("@NextSendTime", SqlDbType.DateTime),
					new SqlParameter("@SendTimes", SqlDbType.Int,4),
					new SqlParameter("@ReturnCode", SqlDbType.Int,4),
					new SqlParameter("@FlowNum", SqlDbType.VarChar,60)};
            // Same index-to-column mapping as in the executing Add: 0 is ComeFrom through 30 is
            // FlowNum. Keep the two methods aligned when columns change.
            parameters1[0].Value = model.ComeFrom;
            parameters1[1].Value = model.Receivers;
            parameters1[2].Value = model.ReceiverCount;
            parameters1[3].Value = model.SendDate;
            parameters1[4].Value = model.SendCompanyID;
            parameters1[5].Value = model.SendContent;
            parameters1[6].Value = model.CountPerSim;
            parameters1[7].Value = model.SendedCount;
            parameters1[8].Value = model.PayCount;
            parameters1[9].Value = model.RealCount;
            parameters1[10].Value = model.Status;
            parameters1[11].Value = model.IsOver;
            parameters1[12].Value = model.RrID;
            parameters1[13].Value = model.SuccessCount;
            parameters1[14].Value = model.PayCount1;
            parameters1[15].Value = model.FailCount;
            parameters1[16].Value = model.BlackWords;
            parameters1[17].Value = model.ErrorMobiles;
            parameters1[18].Value = model.BlackMobiles;
            parameters1[19].Value = model.ErrMsg;
            parameters1[20].Value = model.Remark;
            parameters1[21].Value = model.BranchID;
            parameters1[22].Value = model.ClientID;
            parameters1[23].Value = model.OperatorID;
            parameters1[24].Value = model.Type;
            parameters1[25].Value = model.IsFixedTime;
            parameters1[26].Value = model.FixedTime;
            parameters1[27].Value = model.NextSendTime;
            parameters1[28].Value = model.SendTimes;
            parameters1[29].Value = model.ReturnCode;
            parameters1[30].Value = model.FlowNum;
            // Each call hands back a new array, so parameter objects from one call are never
            // shared with another call.
            parameters = parameters1;
            strSQL = strSql.ToString();
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(BRABENOR.Sms.Model.Sms_SendSms model)
		{
			// Every one of the 31 data columns is overwritten from the model. A property left at
			// its default is written as that default, so callers normally start from a model
			// loaded by GetModel and change only the fields they intend to change.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update Sms_SendSms set ");
			strSql.Append("ComeFrom=@ComeFrom,");
			strSql.Append("Receivers=@Receivers,");
			strSql.Append("ReceiverCount=@ReceiverCount,");
			strSql.Append("SendDate=@SendDate,");
			strSql.Append("SendCompanyID=@SendCompanyID,");
			strSql.Append("SendContent=@SendContent,");
			strSql.Append("CountPerSim=@CountPerSim,");
			strSql.Append("SendedCount=@SendedCount,");
			strSql.Append("PayCount=@PayCount,");
			strSql.Append("RealCount=@RealCount,");
			strSql.Append("Status=@Status,");
			strSql.Append("IsOver=@IsOver,");
			strSql.Append("RrID=@RrID,");
			strSql.Append("SuccessCount=@SuccessCount,");
			strSql.Append("PayCount1=@PayCount1,");
			strSql.Append("FailCount=@FailCount,");
			strSql.Append("BlackWords=@BlackWords,");
			strSql.Append("ErrorMobiles=@ErrorMobiles,");
			strSql.Append("BlackMobiles=@BlackMobiles,");
			strSql.Append("ErrMsg=@ErrMsg,");
			strSql.Append("Remark=@Remark,");
			strSql.Append("BranchID=@BranchID,");
			strSql.Append("ClientID=@ClientID,");
			strSql.Append("OperatorID=@OperatorID,");
			strSql.Append("Type=@Type,");
			strSql.Append("IsFixedTime=@IsFixedTime,");
			strSql.Append("FixedTime=@FixedTime,");
			strSql.Append("NextSendTime=@NextSendTime,");
			strSql.Append("SendTimes=@SendTimes,");
			strSql.Append("ReturnCode=@ReturnCode,");
			strSql.Append("FlowNum=@FlowNum");
			// The row is chosen only by SmsID. ts is neither set nor compared, so this update does
			// not check whether the row changed since it was read.
			strSql.Append(" where SmsID=@SmsID");
			// Same 31 parameters as the insert, followed by @SmsID at index 31 for the where
			// clause.
			SqlParameter[] parameters = {
					new SqlParameter("@ComeFrom", SqlDbType.Int,4),
					new SqlParameter("@Receivers", SqlDbType.Text),
					new SqlParameter("@ReceiverCount", SqlDbType.Int,4),
					new SqlParameter("@SendDate", SqlDbType.DateTime),
					new SqlParameter("@SendCompanyID", SqlDbType.BigInt,8),
					new SqlParameter("@SendContent", SqlDbType.VarChar,1000),
					new SqlParameter("@CountPerSim", SqlDbType.Int,4),
					new SqlParameter("@SendedCount", SqlDbType.Int,4),
					new SqlParameter("@PayCount", SqlDbType.Int,4),
					new SqlParameter("@RealCount", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@IsOver", SqlDbType.Int,4),
					new SqlParameter("@RrID", SqlDbType.VarChar,60),
					new SqlParameter("@SuccessCount", SqlDbType.Int,4),
					new SqlParameter("@PayCount1", SqlDbType.Int,4),
					new SqlParameter("@FailCount", SqlDbType.Int,4),
					new SqlParameter("@BlackWords", SqlDbType.Text),
					new SqlParameter("@ErrorMobiles", SqlDbType.Text),
					new SqlParameter("@BlackMobiles", SqlDbType.Text),
					new SqlParameter("@ErrMsg", SqlDbType.Text),
					new SqlParameter("@Remark", SqlDbType.VarChar,255),
					new SqlParameter("@BranchID", SqlDbType.BigInt,8),
					new SqlParameter("@ClientID", SqlDbType.BigInt,8),
					new SqlParameter("@OperatorID", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@IsFixedTime", SqlDbType.Int,4),
					new SqlParameter("@FixedTime", SqlDbType.DateTime),
					new SqlParameter("@NextSendTime", SqlDbType.DateTime),
					new SqlParameter("@SendTimes", SqlDbType.Int,4),
					new SqlParameter("@ReturnCode", SqlDbType.Int,4),
					new SqlParameter("@FlowNum", SqlDbType.VarChar,60),
					new SqlParameter("@SmsID", SqlDbType.BigInt,8)};
			parameters[0].Value = model.ComeFrom;
			parameters[1].Value = model.Receivers;
			parameters[2].Value = model.ReceiverCount;
			parameters[3].Value = model.SendDate;
			parameters[4].Value = model.SendCompanyID;
			parameters[5].Value = model.SendContent;
			parameters[6].Value = model.CountPerSim;
			parameters[7].Value = model.SendedCount;
			parameters[8].Value = model.PayCount;
			parameters[9].Value = model.RealCount;
			parameters[10].Value = model.Status;
			parameters[11].Value = model.IsOver;
			parameters[12].Value = model.RrID;
			parameters[13].Value = model.SuccessCount;
			parameters[14].Value = model.PayCount1;
			parameters[15].Value = model.FailCount;
			parameters[16].Value = model.BlackWords;
			parameters[17].Value = model.ErrorMobiles;
			parameters[18].Value = model.BlackMobiles;
			parameters[19].Value = model.ErrMsg;
			parameters[20].Value = model.Remark;
			parameters[21].Value = model.BranchID;
			parameters[22].Value = model.ClientID;
			parameters[23].Value = model.OperatorID;
			parameters[24].Value = model.Type;
			parameters[25].Value = model.IsFixedTime;
			parameters[26].Value = model.FixedTime;
			parameters[27].Value = model.NextSendTime;
			parameters[28].Value = model.SendTimes;
			parameters[29].Value = model.ReturnCode;
			parameters[30].Value = model.FlowNum;
			// SmsID must be the id of an existing row. A model whose SmsID is still at its default
			// matches no row, and Update then returns false.
			parameters[31].Value = model.SmsID;

			// ExecuteSql returns the affected row count. Because the filter is on one SmsID, that
			// count is 1 when the row exists and 0 when it does not.
			int rows=DbConfig.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// Any positive count means success. A missing row gives false, not an exception.
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(BRABENOR.Sms.Model.Sms_SendSms model,out string strSQL,out SqlParameter[] parameters)
        {
            // Builds the same full-column update as the executing Update and returns the SQL text
            // and parameters without running them. The caller must execute them and check the row
            // count itself.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Sms_SendSms set ");
            strSql.Append("ComeFrom=@ComeFrom,");
            strSql.Append("Receivers=@Receivers,");
            strSql.Append("ReceiverCount=@ReceiverCount,");
            strSql.Append("SendDate=@SendDate,");
            strSql.Append("SendCompanyID=@SendCompanyID,");
            strSql.Append("SendContent=@SendContent,");
            strSql.Append("CountPerSim=@CountPerSim,");
            strSql.Append("SendedCount=@SendedCount,");
            strSql.Append("PayCount=@PayCount,");
            strSql.Append("RealCount=@RealCount,");
            strSql.Append("Status=@Status,");
            strSql.Append("IsOver=@IsOver,");
            strSql.Append("RrID=@RrID,");
            strSql.Append("SuccessCount=@SuccessCount,");
            strSql.Append("PayCount1=@PayCount1,");
            strSql.Append("FailCount=@FailCount,");
            strSql.Append("BlackWords=@BlackWords,");
            strSql.Append("ErrorMobiles=@ErrorMobiles,");
            strSql.Append("BlackMobiles=@BlackMobiles,");
            strSql.Append("ErrMsg=@ErrMsg,");
            strSql.Append("Remark=@Remark,");
            strSql.Append("BranchID=@BranchID,");
            strSql.Append("ClientID=@ClientID,");
            strSql.Append("OperatorID=@OperatorID,");
            strSql.Append("Type=@Type,");
            strSql.Append("IsFixedTime=@IsFixedTime,");
            strSql.Append("FixedTime=@FixedTime,");
            strSql.Append("NextSendTime=@NextSendTime,");
            strSql.Append("SendTimes=@SendTimes,");
            strSql.Append("ReturnCode=@ReturnCode,");
            strSql.Append("FlowNum=@FlowNum");
            strSql.Append(" where SmsID=@SmsID");
            SqlParameter[] parameters1 = {
					new SqlParameter("@ComeFrom", SqlDbType.Int,4),
					new SqlParameter("@Receivers", SqlDbType.Text),
					new SqlParameter("@ReceiverCount", SqlDbType.Int,4),
					new SqlParameter("@SendDate", SqlDbType.DateTime),
					new SqlParameter("@SendCompanyID", SqlDbType.BigInt,8),
					new SqlParameter("@SendContent", SqlDbType.VarChar,1000),
					new SqlParameter("@CountPerSim", SqlDbType.Int,4),
					new SqlParameter("@SendedCount", SqlDbType.Int,4),
					new SqlParameter("@PayCount", SqlDbType.Int,4),
					new SqlParameter("@RealCount", SqlDbType.Int,4),
					new SqlParameter("@Status", SqlDbType.Int,4),
					new SqlParameter("@IsOver", SqlDbType.Int,4),
					new SqlParameter("@RrID", SqlDbType.VarChar,60),
					new SqlParameter("@SuccessCount", SqlDbType.Int,4),
					new SqlParameter("@PayCount1", SqlDbType.Int,4),
					new SqlParameter("@FailCount", SqlDbType.Int,4),
					new SqlParameter("@BlackWords", SqlDbType.Text),
					new SqlParameter("@ErrorMobiles", SqlDbType.Text),
					new SqlParameter("@BlackMobiles", SqlDbType.Text),
					new SqlParameter("@ErrMsg", SqlDbType.Text),
					new SqlParameter("@Remark", SqlDbType.VarChar,255),
					new SqlParameter("@BranchID", SqlDbType.BigInt,8),
					new SqlParameter("@ClientID", SqlDbType.BigInt,8),
					new SqlParameter("@OperatorID", SqlDbType.BigInt,8),
					new SqlParameter("@Type", SqlDbType.Int,4),
					new SqlParameter("@IsFixedTime", SqlDbType.Int,4),
					new SqlParameter("@FixedTime", SqlDbType.DateTime),
					new SqlParameter("@NextSendTime", SqlDbType.DateTime),
					new SqlParameter("@SendTimes", SqlDbType.Int,4),
					new SqlParameter("@ReturnCode", SqlDbType.Int,4),
					new SqlParameter("@FlowNum", SqlDbType.VarChar,60),
					new SqlParameter("@SmsID", SqlDbType.BigInt,8)};
            parameters1[0].Value = model.ComeFrom;
            parameters1[1].Value = model.Receivers;
            parameters1[2].Value = model.ReceiverCount;
            parameters1[3].Value = model.SendDate;
            parameters1[4].Value = model.SendCompanyID;
            parameters1[5].Value = model.SendContent;
            parameters1[6].Value = model.CountPerSim;
            parameters1[7].Value = model.SendedCount;
            parameters1[8].Value = model.PayCount;
            parameters1[9].Value = model.RealCount;
            parameters1[10].Value = model.Status;
            parameters1[11].Value = model.IsOver;
            parameters1[12].Value = model.RrID;
            parameters1[13].Value = model.SuccessCount;
            parameters1[14].Value = model.PayCount1;
            parameters1[15].Value = model.FailCount;
            parameters1[16].Value = model.BlackWords;
            parameters1[17].Value = model.ErrorMobiles;
            parameters1[18].Value = model.BlackMobiles;
            parameters1[19].Value = model.ErrMsg;
            parameters1[20].Value = model.Remark;
            parameters1[21].Value = model.BranchID;
            parameters1[22].Value = model.ClientID;
            parameters1[23].Value = model.OperatorID;
            parameters1[24].Value = model.Type;
            parameters1[25].Value = model.IsFixedTime;
            parameters1[26].Value = model.FixedTime;
            parameters1[27].Value = model.NextSendTime;
            parameters1[28].Value = model.SendTimes;
            parameters1[29].Value = model.ReturnCode;
            parameters1[30].Value = model.FlowNum;
            // SmsID sits last, at index 31, matching the where clause of the statement built
            // above.
            parameters1[31].Value = model.SmsID;
            parameters = parameters1;
            strSQL = strSql.ToString();
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long SmsID)
		{
			
			// Removes the single row with this SmsID. Returns true if a row was deleted and false
			// if no such id exists.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_SendSms ");
			strSql.Append(" where SmsID=@SmsID");
			SqlParameter[] parameters = {
					new SqlParameter("@SmsID", SqlDbType.BigInt)
			};
			parameters[0].Value = SmsID;

			int rows=DbConfig.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string SmsIDlist )
		{
			// Turns the caller's comma-separated text into a clean list of numbers. For example,
			// "12, '34',abc,,56" splits into five items; after trimming spaces and single quotes,
			// 12, 34 and 56 parse, "abc" and the empty item are dropped, and the result is
			// "12,34,56".
			StringBuilder idList=new StringBuilder();
			// A null argument is treated as an empty string. That splits into one empty item,
			// which fails to parse and leaves the list empty.
			foreach (string id in (SmsIDlist ?? "").Split(','))
			{
				long value;
				// Trimming whitespace first and then single quotes accepts both plain ids and
				// quoted ids such as '7'. Any item that does not parse as a long is skipped
				// without an error.
				if (long.TryParse(id.Trim().Trim('\''), out value))
				{
					// Puts a comma only between accepted values, so the list has no leading or
					// trailing comma.
					if (idList.Length > 0)
					{
						idList.Append(",");
					}
					idList.Append(value);
				}
			}
			// With no valid ids the method returns false before touching the database. This also
			// avoids sending an empty "in ()" list, which SQL Server rejects.
			if (idList.Length == 0)
			{
				return false;
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from Sms_SendSms ");
			// Only text produced by formatting parsed long values is placed inside the in list, so
			// the embedded part holds nothing but numbers and commas.
			strSql.Append(" where SmsID in ("+idList.ToString() + ")  ");
			// Runs without parameters because the ids are already part of the text. Returns true
			// if at least one listed row was deleted, even when other listed ids matched nothing.
			int rows=DbConfig.DbHelperSQL.ExecuteSql(strSql.ToString());
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public BRABENOR.Sms.Model.Sms_SendSms GetModel(long SmsID)
		{
			
			// Selects every column, including SmsID and ts, for the one row with this SmsID; top 1
			// limits the result to a single row.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  top 1 SmsID,ComeFrom,Receivers,ReceiverCount,SendDate,SendCompanyID,SendContent,CountPerSim,SendedCount,PayCount,RealCount,Status,IsOver,RrID,SuccessCount,PayCount1,FailCount,BlackWords,ErrorMobiles,BlackMobiles,ErrMsg,Remark,ts,BranchID,ClientID,OperatorID,Type,IsFixedTime,FixedTime,NextSendTime,SendTimes,ReturnCode,FlowNum from Sms_SendSms ");
			strSql.Append(" where SmsID=@SmsID");
			SqlParameter[] parameters = {
					new SqlParameter("@SmsID", SqlDbType.BigInt)
			};
			parameters[0].Value = SmsID;

			// The model is created before the query runs but is returned only when a row is found.
			BRABENOR.Sms.Model.Sms_SendSms model=new BRABENOR.Sms.Model.Sms_SendSms();
			DataSet ds=DbConfig.DbHelperSQL.Query(strSql.ToString(),parameters);
			// No matching row makes the method return null, so callers must check for null before
			// using the result.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A database NULL arrives as DBNull, whose ToString is an empty string. The
				// empty-string test therefore skips NULL columns and leaves the property at its
				// default instead of letting long.Parse fail.
				if(ds.Tables[0].Rows[0]["SmsID"]!=null && ds.Tables[0].Rows[0]["SmsID"].ToString()!="")
				{
					model.SmsID=long.Parse(ds.Tables[0].Rows[0]["SmsID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ComeFrom"]!=null && ds.Tables[0].Rows[0]["ComeFrom"].ToString()!="")
				{
					// Numbers are read by formatting the column to text and parsing it back. A
					// NULL ComeFrom leaves the property at its default.
					model.ComeFrom=int.Parse(ds.Tables[0].Rows[0]["ComeFrom"].ToString());
				}
				// Text columns are tested only against null, so a database NULL becomes an empty
				// string here, never a null reference. For example, a NULL Receivers gives
				// model.Receivers equal to "".
				if(ds.Tables[0].Rows[0]["Receivers"]!=null)
				{
					model.Receivers=ds.Tables[0].Rows[0]["Receivers"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ReceiverCount"]!=null && ds.Tables[0].Rows[0]["ReceiverCount"].ToString()!="")
				{
					model.ReceiverCount=int.Parse(ds.Tables[0].Rows[0]["ReceiverCount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["SendDate"]!=null && ds.Tables[0].Rows[0]["SendDate"].ToString()!="")
				{
					// The DateTime is turned into text and parsed back, both under the current
					// culture, so the round trip keeps the value as long as the culture does not
					// change between the two calls.
					model.SendDate=DateTime.Parse(ds.Tables[0].Rows[0]["SendDate"].ToString());
				}
				if(ds.Tables[0].Rows[0]["SendCompanyID"]!=null && ds.Tables[0].Rows[0]["SendCompanyID"].ToString()!="")
				{
					model.SendCompanyID=long.Parse(ds.Tables[0].Rows[0]["SendCompanyID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["SendContent"]!=null)
				{
					model.SendContent=ds.Tables[0].Rows[0]["SendContent"].ToString();
				}
				if(ds.Tables[0].Rows[0]["CountPerSim"]!=null && ds.Tables[0].Rows[0]["CountPerSim"].ToString()!="")
				{
					model.CountPerSim=int.Parse(ds.Tables[0].Rows[0]["CountPerSim"].ToString());
				}
				if(ds.Tables[0].Rows[0]["SendedCount"]!=null && ds.Tables[0].Rows[0]["SendedCount"].ToString()!="")
				{
					model.SendedCount=int.Parse(ds.Tables[0].Rows[0]["SendedCount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["PayCount"]!=null && ds.Tables[0].Rows[0]["PayCount"].ToString()!="")
				{
					model.PayCount=int.Parse(ds.Tables[0].Rows[0]["PayCount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["RealCount"]!=null && ds.Tables[0].Rows[0]["RealCount"].ToString()!="")
				{
					model.RealCount=int.Parse(ds.Tables[0].Rows[0]["RealCount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Status"]!=null && ds.Tables[0].Rows[0]["Status"].ToString()!="")
				{
					model.Status=int.Parse(ds.Tables[0].Rows[0]["Status"].ToString());
				}
				if(ds.Tables[0].Rows[0]["IsOver"]!=null && ds.Tables[0].Rows[0]["IsOver"].ToString()!="")
				{
					model.IsOver=int.Parse(ds.Tables[0].Rows[0]["IsOver"].ToString());
				}
				// RrID and FlowNum are read like the other text columns: a NULL becomes an empty
				// string.
				if(ds.Tables[0].Rows[0]["RrID"]!=null)
				{
					model.RrID=ds.Tables[0].Rows[0]["RrID"].ToString();
				}
				if(ds.Tables[0].Rows[0]["SuccessCount"]!=null && ds.Tables[0].Rows[0]["SuccessCount"].ToString()!="")
				{
					model.SuccessCount=int.Parse(ds.Tables[0].Rows[0]["SuccessCount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["PayCount1"]!=null && ds.Tables[0].Rows[0]["PayCount1"].ToString()!="")
				{
					model.PayCount1=int.Parse(ds.Tables[0].Rows[0]["PayCount1"].ToString());
				}
				if(ds.Tables[0].Rows[0]["FailCount"]!=null && ds.Tables[0].Rows[0]["FailCount"].ToString()!="")
				{
					model.FailCount=int.Parse(ds.Tables[0].Rows[0]["FailCount"].ToString());
				}
				if(ds.Tables[0].Rows[0]["BlackWords"]!=null)
				{
					model.BlackWords=ds.Tables[0].Rows[0]["BlackWords"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ErrorMobiles"]!=null)
				{
					model.ErrorMobiles=ds.Tables[0].Rows[0]["ErrorMobiles"].ToString();
				}
				if(ds.Tables[0].Rows[0]["BlackMobiles"]!=null)
				{
					model.BlackMobiles=ds.Tables[0].Rows[0]["BlackMobiles"].ToString();
				}
				if(ds.Tables[0].Rows[0]["ErrMsg"]!=null)
				{
					model.ErrMsg=ds.Tables[0].Rows[0]["ErrMsg"].ToString();
				}
				if(ds.Tables[0].Rows[0]["Remark"]!=null)
				{
					model.Remark=ds.Tables[0].Rows[0]["Remark"].ToString();
				}
				// ts is the only column passed to its converter as the raw value, not as text, and
				// it is skipped when NULL.
				if(ds.Tables[0].Rows[0]["ts"]!=null && ds.Tables[0].Rows[0]["ts"].ToString()!="")
				{
					model.ts = Member.Utility.CommomFunction.GetTimestamp(ds.Tables[0].Rows[0]["ts"]);
				}
				if(ds.Tables[0].Rows[0]["BranchID"]!=null && ds.Tables[0].Rows[0]["BranchID"].ToString()!="")
				{
					model.BranchID=long.Parse(ds.Tables[0].Rows[0]["BranchID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ClientID"]!=null && ds.Tables[0].Rows[0]["ClientID"].ToString()!="")
				{
					model.ClientID=long.Parse(ds.Tables[0].Rows[0]["ClientID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["OperatorID"]!=null && ds.Tables[0].Rows[0]["OperatorID"].ToString()!="")
				{
					model.OperatorID=long.Parse(ds.Tables[0].Rows[0]["OperatorID"].ToString());
				}
				if(ds.Tables[0].Rows[0]["Type"]!=null && ds.Tables[0].Rows[0]["Type"].ToString()!="")
				{
					model.Type=int.Parse(ds.Tables[0].Rows[0]["Type"].ToString());
				}
				if(ds.Tables[0].Rows[0]["IsFixedTime"]!=null && ds.Tables[0].Rows[0]["IsFixedTime"].ToString()!="")
				{
					model.IsFixedTime=int.Parse(ds.Tables[0].Rows[0]["IsFixedTime"].ToString());
				}
				// FixedTime and NextSendTime stay at their defaults when the column is NULL, so a
				// default value here can mean either "not set" or a stored default.
				if(ds.Tables[0].Rows[0]["FixedTime"]!=null && ds.Tables[0].Rows[0]["FixedTime"].ToString()!="")
				{
					model.FixedTime=DateTime.Parse(ds.Tables[0].Rows[0]["FixedTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["NextSendTime"]!=null && ds.Tables[0].Rows[0]["NextSendTime"].ToString()!="")
				{
					model.NextSendTime=DateTime.Parse(ds.Tables[0].Rows[0]["NextSendTime"].ToString());
				}
				if(ds.Tables[0].Rows[0]["SendTimes"]!=null && ds.Tables[0].Rows[0]["SendTimes"].ToString()!="")
				{
					model.SendTimes=int.Parse(ds.Tables[0].Rows[0]["SendTimes"].ToString());
				}
				if(ds.Tables[0].Rows[0]["ReturnCode"]!=null && ds.Tables[0].Rows[0]["ReturnCode"].ToString()!="")
				{
					model.ReturnCode=int.Parse(ds.Tables[0].Rows[0]["ReturnCode"].ToString());
				}
				if(ds.Tables[0].Rows[0]["FlowNum"]!=null)
				{
					model.FlowNum=ds.Tables[0].Rows[0]["FlowNum"].ToString();
				}
				// Reached only when a row exists. Each property either comes from its column or
				// stays at the model's default.
				return model;
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{	
			// Selects the same column list as GetModel for every row that matches the caller's
			// condition.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select SmsID,ComeFrom,Receivers,ReceiverCount,SendDate,SendCompanyID,SendContent,CountPerSim,SendedCount,PayCount,RealCount,Status,IsOver,RrID,SuccessCount,PayCount1,FailCount,BlackWords,ErrorMobiles,BlackMobiles,ErrMsg,Remark,ts,BranchID,ClientID,OperatorID,Type,IsFixedTime,FixedTime,NextSendTime,SendTimes,ReturnCode,FlowNum ");
			strSql.Append(" FROM Sms_SendSms ");
			// strWhere must be non-null. An empty or blank string adds no where clause and returns
			// every row in the table.
			if(strWhere.Trim()!="")
			{
				// The condition text is inserted as given, so it must be a complete SQL boolean
				// expression over this table's columns, for example "Status=1 and IsOver=0".
				strSql.Append(" where "+strWhere);
			}
			// The result is a DataSet whose first table holds the rows, with NULL columns left as
			// DBNull. Unlike GetModel, nothing is converted to model values.
			return DbConfig.DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// Top values of zero or below add no limit, so every matching row is returned.
			if(Top>0)
			{
				// With Top=10, strWhere "Status=1" and filedOrder "SendDate desc", the finished
				// statement selects the top 10 rows of Sms_SendSms where Status=1, ordered by
				// SendDate descending.
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" SmsID,ComeFrom,Receivers,ReceiverCount,SendDate,SendCompanyID,SendContent,CountPerSim,SendedCount,PayCount,RealCount,Status,IsOver,RrID,SuccessCount,PayCount1,FailCount,BlackWords,ErrorMobiles,BlackMobiles,ErrMsg,Remark,ts,BranchID,ClientID,OperatorID,Type,IsFixedTime,FixedTime,NextSendTime,SendTimes,ReturnCode,FlowNum ");
			strSql.Append(" FROM Sms_SendSms ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order by clause is always appended, so filedOrder must be a non-empty ordering
			// such as "SmsID desc". An empty string leaves a bare "order by", which SQL Server
			// rejects.
			strSql.Append(" order by " + filedOrder);
			return DbConfig.DbHelperSQL.Query(strSql.ToString());
		}

	}
}
