-- Schema of PersonSvr on PostgreSQL: every table and column that the SQL in src/ names.
-- Text as text, the flags compared with numbers as integer, dates as timestamp.

-- The Access functions that the given SQL calls and PostgreSQL lacks (left and right exist).
create function iif(boolean, text, text) returns text language sql immutable
    as 'select case when $1 then $2 else $3 end';
create function len(text) returns integer language sql immutable
    as 'select length($1)';

-- Area tree, departments, employees, settings
create table area (codeid text primary key, codename text, codefather text, visible integer);
create table dep (depid text primary key, depname text, codefather text, visible integer);
create table employee (codeid text primary key, codename text, depname text, visible integer);
create table sysappconfig (id text primary key, name text, value text);

-- Dictionaries
create table qh_codetype (codetype text, codeid text, description text, primary key (codetype, codeid));
create table sex (codeid text primary key, codename text, visible integer);
create table nation (like sex including all);
create table career (like sex including all);
create table marrystate (like sex including all);
create table diploma (like sex including all);
create table familyrelation (like sex including all);
create table policytype (like sex including all);
create table familyproperty (like sex including all);
create table policyproperty (like sex including all);
create table hospital (like sex including all);

-- Household archive and the issuing of its ids
create table policyholder (
    policyid text primary key, medicareid text, codename text, sex text, birthday timestamp,
    ismaster integer, relation text, personcode text, policytype text, nation text, typecode text,
    marry text, career text, policyproperty text, area text, summary text, mastercode text,
    familycode text, finaldate timestamp, codegrade integer);
create table sysobjidruler (objid text primary key, typecode text);
insert into sysobjidruler (objid, typecode) values ('1', 'policyid');
create table sysobjidno (objid text, typecode text, prefix text, lastno integer,
    primary key (objid, typecode, prefix));

-- Basic health information and physical examinations
create table hra00_01 (
    id text primary key, policyid text, chpoint text, hra00_01_201 text, hra00_01_203 text,
    hra00_01_204 text, hra00_01_208 text, hra00_01_301 timestamp, hra00_01_302 text,
    hra00_01_304 text, hra00_01_306 text, hra00_01_307 text, hra00_01_308 text, hra00_01_309 text,
    hra00_01_310 text, hra00_01_314 text, hra00_01_316 text, hra00_01_317 text, hra00_01_601 text,
    hra00_01_602 text, hra00_01_603 text, hra00_01_6028 text, hra00_01_6029 text,
    hra00_01_60114 text, hra00_01_60115 text);
create table hrc00_04 (
    id text primary key, policyid text, chpoint text, hrc00_04_002 text, hrc00_04_003 timestamp,
    hrc00_04_004 text, hrc00_04_005 text, hrc00_04_006 text, hrc00_04_007 text,
    hrc00_04_010 timestamp, hrc00_04_011 text, hrc00_04_222 text);

-- Records: newborn visits, child 0-6 visits (HRB01_11_003 is the visit number)
create table hrb01_11 (
    id text primary key, policyid text, chpoint text, hrb01_11_002 text, hrb01_11_003 text,
    hrb01_11_004 timestamp, hrb01_11_013 text, hrb01_11_014 text, hrb01_11_015 text,
    hrb01_11_016 text, hrb01_11_017 text, hrb01_11_050 text, hrb01_11_051 timestamp,
    hrb01_11_058 timestamp, hrb01_11_059 text);
create table hrb01_12 (
    id text primary key, policyid text, chpoint text, hrb01_11_002 text, hrb01_11_003 text,
    hrb01_11_025 text, hrb01_11_026 timestamp, hrb01_11_041 text);

-- Prenatal first and later, postpartum visit and 42 days
create table hrb02_70 (
    id text primary key, policyid text, chpoint text, hrb02_04_002 text, hrb02_04_004 timestamp,
    hrb02_04_061 text);
create table hrb02_71 (
    id text primary key, policyid text, chpoint text, hrb02_04_002 text, hrb02_04_004 timestamp,
    hrb02_04_021 text);
create table hrb02_72 (
    id text primary key, policyid text, chpoint text, hrb02_04_002 text, hrb02_04_004 timestamp,
    hrb02_04_020 text);
create table hrb02_73 (
    id text primary key, policyid text, chpoint text, hrb02_04_002 text, hrb02_04_004 timestamp,
    hrb02_04_019 text);

-- Health education
create table education (
    id text primary key, policyid text, chpoint text, hrb01_11_002 text, edu_01 timestamp,
    edu_02 text, edu_03 text, edu_04 text, edu_05 text, edu_06 text, edu_07 text, edu_08 text,
    edu_09 text);

-- Vaccination, infectious disease
create table hrb03_01 (
    id text primary key, policyid text, chpoint text, hrb03_01_002 text, hrb03_01_003 timestamp,
    hrb03_01_004 text, hrb03_01_005 text, hrb03_01_022 text, hrb03_01_023 timestamp,
    hrb03_01_024 text, hrb03_01_025 text);
create table hrb03_02 (
    id text primary key, policyid text, chpoint text, hrb03_02_003 text, hrb03_02_006 text,
    hrb03_02_007 text, hrb03_02_008 timestamp, hrb03_02_027 text, hrb03_02_028 text,
    hrb03_02_033 text, hrb03_02_034 timestamp);

-- Mental illness and its follow-ups, diabetes, hypertension
create table hrb04_04_02 (
    id text primary key, policyid text, chpoint text, hrb04_04_003 text, hrb04_04_004 text,
    hrb04_04_006 text, hrb04_04_020 text, hrb04_04_021 timestamp);
create table hrb04_04_01 (like hrb04_04_02 including all);
create table hrb04_02 (
    id text primary key, policyid text, chpoint text, hrb04_02_003 text, hrb04_02_004 text,
    hrb04_02_006 text, hrb04_02_017 text, hrb04_02_019 timestamp);
create table hrb04_01 (
    id text primary key, policyid text, chpoint text, hrb04_01_003 text, hrb04_01_004 text,
    hrb04_01_006 text, hrb04_01_017 text, hrb04_01_019 timestamp);

-- The two logs of CommonSvr.Common, a column for each "@key" that PersonSvr writes
create table sysexceptionlog (
    id serial primary key, source text, targetsite text, message text, stacktrace text,
    recorddate text, recordtime text, ipaddress text, computername text, operid text,
    opername text, data text);
create table sysoperationlog (
    id serial primary key, source text, target text, data text, result text, message text,
    recorddate text, recordtime text, ipaddress text, computername text, operid text,
    opername text, depid text, depname text);
