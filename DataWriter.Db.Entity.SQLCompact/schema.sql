-- DataWriter database (PostgreSQL): one row per stored object. "kind" is the object set the queries look in
-- (EncodingTask, TaskRecord, User ...), "clr_type" the class of the object, "data" its mapped properties: values,
-- references to other objects as their identifier, and lists that the listed objects do not point back from as
-- arrays of identifiers.
CREATE TABLE IF NOT EXISTS dw_object (
    identifier bigserial PRIMARY KEY,
    kind       text      NOT NULL,
    clr_type   text      NOT NULL,
    data       jsonb     NOT NULL
);

CREATE INDEX IF NOT EXISTS dw_object_kind ON dw_object (kind);
