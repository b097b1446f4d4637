-- C01, the chat bot (ChatBot/ChatBotAI.aspx). Its SQL is written in the page itself (no stored
-- procedures): these are the tables it reads and writes and the SQL Server functions its SQL calls.

-- The PDF manual cut into chunks, each with its embedding (a JSON array of floats), which the
-- manual search compares by cosine similarity.
CREATE TABLE IF NOT EXISTS ManualEmbeddings (
    Id         serial PRIMARY KEY,
    ChunkText  text NOT NULL,
    Embedding  text NOT NULL,
    FileName   varchar(500),
    ChunkIndex int,
    CreatedAt  timestamp DEFAULT now(),
    UpdatedAt  timestamp DEFAULT now()
);

-- The query cache: a normalized question (its MD5 is the key) and the intent the AI gave for it.
CREATE TABLE IF NOT EXISTS TA_ChatBot_QueryCache (
    Id          serial PRIMARY KEY,
    CacheKey    varchar(32) NOT NULL UNIQUE,
    NormalizedQ varchar(500) NOT NULL,
    IntentJson  text,
    QueryType   varchar(50),
    ResultType  varchar(20),
    DateType    varchar(50),
    HitCount    int DEFAULT 1,
    CreatedAt   timestamp DEFAULT now(),
    LastUsed    timestamp DEFAULT now()
);

-- SQL Server's built-in functions that the page's SQL calls, each made only where no other
-- module has made it.
DO $$ BEGIN
    CREATE FUNCTION getdate() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT localtimestamp';
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
DO $$ BEGIN
    CREATE FUNCTION isnull(anyelement, anyelement) RETURNS anyelement LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2)';
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
DO $$ BEGIN
    CREATE FUNCTION year(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(year FROM $1)::int';
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
DO $$ BEGIN
    CREATE FUNCTION month(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT extract(month FROM $1)::int';
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
DO $$ BEGIN
    CREATE FUNCTION datefromparts(int, int, int) RETURNS date LANGUAGE sql IMMUTABLE AS 'SELECT make_date($1, $2, $3)';
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
