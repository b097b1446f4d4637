-- C01 (ChatbotTests): a cached intent for "Who were late on 10 December 2025?" (normalized
-- "late 2025-12-10"; the key is the MD5 of that text, as QueryCache.GenerateKey makes it).
INSERT INTO TA_ChatBot_QueryCache (CacheKey, NormalizedQ, IntentJson, QueryType, ResultType, DateType, HitCount)
VALUES (md5('late 2025-12-10'), 'late 2025-12-10',
        '{"queryType":"late","resultType":"list","dateType":"specific_date","dateValue":"2025-12-10"}',
        'late', 'list', 'specific_date', 1);
