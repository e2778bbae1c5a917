-- BRABENORSms: the SMS back end's tables and seed rows (SQL Server, run in the BRABENORSms database)

-- 短信发送记录
create table Sms_SendSms (
    SmsID bigint identity(1,1) primary key,
    ComeFrom int,
    Receivers text,
    ReceiverCount int,
    SendDate datetime,
    SendCompanyID bigint,
    SendContent varchar(1000),
    CountPerSim int,
    SendedCount int,
    PayCount int,
    RealCount int,
    Status int,
    IsOver int,
    RrID varchar(60),
    SuccessCount int,
    PayCount1 int,
    FailCount int,
    BlackWords text,
    ErrorMobiles text,
    BlackMobiles text,
    ErrMsg text,
    Remark varchar(255),
    ts timestamp,
    BranchID bigint,
    ClientID bigint,
    OperatorID bigint,
    Type int,
    IsFixedTime int,
    FixedTime datetime,
    NextSendTime datetime,
    SendTimes int,
    ReturnCode int,
    FlowNum varchar(60)
);

-- 短信提醒设置
create table Sms_AlertSet (
    AlertSetID bigint identity(1,1) primary key,
    AlertType int,
    AheadOfTime int,
    AlertTime datetime,
    TemplateID bigint,
    Status int,
    ClientID bigint,
    OperatorID bigint,
    BranchID bigint,
    Mode int
);

-- 短信提醒记录
create table Sms_Alert (
    AlertID bigint identity(1,1) primary key,
    AlertSetID bigint,
    OpDate datetime,
    OpTime datetime
);

-- 成员短信记录
create table Sms_MemberSms (
    MemberSmsID bigint identity(1,1) primary key,
    SmsType int,
    TemplateID bigint,
    TemplateName varchar(60),
    Template varchar(1000),
    OperatorID bigint,
    BranchID bigint,
    ClientID bigint,
    OpDate datetime
);

-- 成员短信明细
create table Sms_MemberSmsDetail (
    MemberSmsDetailID bigint identity(1,1) primary key,
    MemberSmsID bigint,
    MemberID bigint,
    SendContent varchar(1000),
    SendDate datetime,
    Status int
);

-- 通用短信模板
create table Sms_GeneralTemplate (
    TemplateID bigint identity(1,1) primary key,
    Type int,
    Msg varchar(1000)
);

-- 特殊短信模板
create table Sms_SpecialTemplate (
    TemplateID bigint identity(1,1) primary key,
    SmsType int,
    Mode int,
    Name varchar(60),
    TemplateContent varchar(1000),
    FileName varchar(100),
    Remark varchar(255)
);

-- 短信类型
create table Sms_Type (
    TypeID int primary key,
    TypeName varchar(60),
    TypeShowName varchar(60),
    FileName varchar(100),
    Mode int
);

-- 短信参数
create table Sms_Param (
    ParaID varchar(10) primary key,
    ParaName varchar(60),
    ShowName varchar(60),
    ParentID varchar(10),
    ValueType varchar(20),
    Value varchar(255),
    Component varchar(60),
    ValueGroup varchar(255),
    Sort varchar(10),
    Limit varchar(60)
);

-- 短信账号
create table Sms_Company (
    CompanyID bigint identity(1,1) primary key,
    LoginName varchar(60),
    PWD varchar(60),
    Status int
);

-- 会员系统的门店、客户、操作员（短信中心查询用到的列）
create table outlet (
    outletid bigint primary key,
    name varchar(60)
);

create table client (
    clientid bigint primary key,
    clientName varchar(60)
);

create table operator (
    operatorID bigint primary key,
    name varchar(60)
);

-- 短信参数：重发与定时发送的间隔和超时，状态查询间隔
insert into Sms_Param (ParaID, ParaName, ShowName, ParentID, ValueType, Value, Component, ValueGroup, Sort) values ('0201', 'DirectSmsInterval', '网络错误重发间隔(分钟)', '02', 'int', '10', 'TextBox', '', '1');
insert into Sms_Param (ParaID, ParaName, ShowName, ParentID, ValueType, Value, Component, ValueGroup, Sort) values ('0202', 'DirectSmsErrorTime', '网络错误重发超时(小时)', '02', 'int', '24', 'TextBox', '', '2');
insert into Sms_Param (ParaID, ParaName, ShowName, ParentID, ValueType, Value, Component, ValueGroup, Sort) values ('0204', 'FixSmsInterval', '定时短信重发间隔(分钟)', '02', 'int', '10', 'TextBox', '', '4');
insert into Sms_Param (ParaID, ParaName, ShowName, ParentID, ValueType, Value, Component, ValueGroup, Sort) values ('0205', 'FixSmsErrorTime', '定时短信超时(小时)', '02', 'int', '24', 'TextBox', '', '5');
insert into Sms_Param (ParaID, ParaName, ShowName, ParentID, ValueType, Value, Component, ValueGroup, Sort) values ('0207', 'SmsStateInterval', '发送状态查询间隔(分钟)', '02', 'int', '10', 'TextBox', '', '7');

-- 短信账号（编号 1）
insert into Sms_Company (LoginName, PWD, Status) values ('brabenor', '123456', 1);

-- 短信类型：Mode 1 会员，Mode 2 设备
insert into Sms_Type (TypeID, TypeName, TypeShowName, FileName, Mode) values (1, 'MemberBirthday', '会员生日提醒', 'Sms_Member_Birthday', 1);
insert into Sms_Type (TypeID, TypeName, TypeShowName, FileName, Mode) values (2, 'MemberRecharge', '会员充值通知', 'Sms_Member_Recharge', 1);
insert into Sms_Type (TypeID, TypeName, TypeShowName, FileName, Mode) values (3, 'DeviceBillingHourHallCardPayHour', '计时卡扣时通知', 'Sms_Device_BillingHourHallCardPayHour', 2);
