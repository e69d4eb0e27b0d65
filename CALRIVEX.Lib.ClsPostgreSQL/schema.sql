-- Tables the queries of ClsPostgreSQLAcc read (database ASC970DB, owner TLProcess).
-- Times are stored in the unit's local time; tzn is its offset in hours as text (e.g. '9').
CREATE TABLE IF NOT EXISTS tl_set (
    dvr text, unit integer, lcam integer, start timestamp, fin timestamp,
    tzn text, dst text, event text, format text);
CREATE TABLE IF NOT EXISTS alm_set (
    lalm integer, unit integer, date timestamp, tzn text,
    trigger text, action text, operator text, dst text);
CREATE TABLE IF NOT EXISTS sys_conf (cfgkey text, cfgval text);
CREATE TABLE IF NOT EXISTS tfalmlog_general (
    dttm timestamp, tzn text, dst text, fire_unit text, zone text, addr text, textmes text, faultstate text);
CREATE TABLE IF NOT EXISTS tfalmlog_fire (
    dttm timestamp, tzn text, dst text, fire_unit text, zone text, addr text, textmes text, source text);
CREATE TABLE IF NOT EXISTS tfalmlog_interlock (
    dttm timestamp, tzn text, dst text, fire_unit text, area text, point text, textmes text);
CREATE TABLE IF NOT EXISTS topelog (
    dttm timestamp, tzn text, dst text, asc970_unit integer, opetype text, operator_id text, operator_name text,
    controller_id text, controller_name text, monitor text, camera text, recorder text, param text,
    msg_id text, msg_desc text);

