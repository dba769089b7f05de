-- ALLETIX database (PostgreSQL): the tables as EF Core maps the entities of ALLETIXEntityFramwork,
-- and the one Masjid row and one RamadanMonth row that no action creates.

CREATE TABLE "Month" (
    "MonthId" serial PRIMARY KEY,
    "MonthName" text,
    "MonthNo" integer,
    "PriorityNo" integer,
    "LanguageId" integer NOT NULL,
    "IsDeleted" integer NOT NULL DEFAULT 0
);

CREATE TABLE "User" (
    "UserId" serial PRIMARY KEY,
    "UserName" text,
    "UserPassword" text,
    "IsActive" boolean NOT NULL DEFAULT true,
    "IsDeleted" integer NOT NULL DEFAULT 0
);

CREATE TABLE "WeekDay" (
    "DayId" serial PRIMARY KEY,
    "DayName" text,
    "DayNo" integer,
    "PriorityNo" integer,
    "LanguageId" integer,
    "IsDeleted" integer NOT NULL DEFAULT 0
);

CREATE TABLE "YouTubeVideo" (
    "VideoId" serial PRIMARY KEY,
    "VideoTitle" text,
    "VideoDescription" text,
    "VideoLink" text,
    "VideoNumber" integer,
    "VideoThumbnail" text,
    "VideoType" integer,
    "VideoDate" timestamp,
    "LanguageId" integer,
    "IsActive" integer,
    "IsDeleted" integer
);

CREATE TABLE "Masjid" (
    "MasjidId" serial PRIMARY KEY,
    "MasjidName" text,
    "MasjidAddress" text,
    "MasjidEircode" text,
    "MasjidHandlingPerson" text,
    "MasjidHandlingContactNo" text,
    "BankName" text,
    "BankAddress" text,
    "AccountTitle" text,
    "IBAN" text,
    "BIC" text,
    "RegisteredCharityNo" text,
    "Quote" text,
    "GoogleMap" text,
    "IsDeleted" integer
);

CREATE TABLE "PrayerTimeTable" (
    "PrayerTimeId" serial PRIMARY KEY,
    "PrayerName" text,
    "PrayerTime" text,
    "PrayerPriorityNo" integer,
    "PrayerTypeId" integer,
    "IsActive" integer,
    "IsDeleted" integer,
    "InsertDateTime" timestamp
);

CREATE TABLE "RamadanMonth" (
    "RamadanId" serial PRIMARY KEY,
    "RamadanStartDay" integer,
    "RamadanStartMonth" integer,
    "RamadanEndDay" integer,
    "RamadanEndMonth" integer
);

CREATE TABLE "PrayerCalendar" (
    "PrayerId" serial PRIMARY KEY,
    "DayId" integer,
    "MonthId" integer,
    "FazarStartTime" text,
    "FazarJamatTime" text,
    "Sunrise" text,
    "DahwaeKubra" text,
    "ZuharStartTime" text,
    "ZuharJamatTime" text,
    "Jumma1" text,
    "Jumma2" text,
    "AsarStartTime" text,
    "AsarJamatTime" text,
    "MaghribStartTime" text,
    "MaghribJamatTime" text,
    "IshaStartTime" text,
    "IshaJamatTime" text,
    "IsDeleted" integer
);

INSERT INTO "Masjid" ("MasjidName", "MasjidAddress", "MasjidEircode", "MasjidHandlingPerson", "MasjidHandlingContactNo",
    "BankName", "BankAddress", "AccountTitle", "IBAN", "BIC", "RegisteredCharityNo", "Quote", "GoogleMap", "IsDeleted")
VALUES ('Masjid', 'Address', 'Eircode', 'Handling Person', 'Contact No.',
    'Bank', 'Bank Address', 'Account Title', 'IBAN', 'BIC', 'Charity No.', 'Quote', '', 0);

INSERT INTO "RamadanMonth" ("RamadanStartDay", "RamadanStartMonth", "RamadanEndDay", "RamadanEndMonth")
VALUES (18, 2, 19, 3);
