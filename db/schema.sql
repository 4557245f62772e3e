-- BraviRa's tables on PostgreSQL, as the LINQ to SQL mapping in src/Models/BraviRaDataContext.cs
-- names them. Bit columns are smallint (LINQ to SQL writes "col = 1").
CREATE TABLE "College" ("ID" serial PRIMARY KEY, "CollegeName" text NOT NULL);
CREATE TABLE "Dormitory" ("ID" serial PRIMARY KEY, "DormName" text NOT NULL);

CREATE TABLE "User" (
    "UserID" serial PRIMARY KEY,
    "UserName" text,
    "AccountName" text,
    "AccountPassword" text,
    "StudentsNo" text,
    "OriginalID" text,
    "Phone" text,
    "Email" text,
    "Contact" text,
    "ImageUrl" text,
    "Remarks" text,
    "CollegeID" int,
    "DormID" int,
    "RoomNum" int,
    "IsInfoOpen" smallint,
    "Birthday" timestamp,
    "RegisterDate" timestamp NOT NULL
);

CREATE TABLE "Admin" (
    "AdminID" serial PRIMARY KEY,
    "AdminName" text NOT NULL,
    "AdminPassword" text,
    "AdminLevel" int NOT NULL,
    "LastIP" text,
    "LastTime" timestamp
);

CREATE TABLE "BugReport" (
    "id" serial PRIMARY KEY,
    "BugContent" text,
    "IsChecked" smallint NOT NULL,
    "IsSolved" smallint NOT NULL,
    "LastUpdateTime" timestamp NOT NULL
);

CREATE TABLE "Category" (
    "CategoryID" serial PRIMARY KEY,
    "CategoryName" text NOT NULL,
    "ParentID" int NOT NULL DEFAULT 0,
    "OrderIndex" int
);

CREATE TABLE "ItemInfo" (
    "ItemInfoID" serial PRIMARY KEY,
    "ItemName" text NOT NULL,
    "CategoryID" int NOT NULL REFERENCES "Category",
    "Type" int NOT NULL,
    "ISBN" text,
    "Author" text,
    "Publisher" text,
    "Version" text,
    "OriginalPrice" numeric NOT NULL,
    "FirstPrice" numeric NOT NULL,
    "SecondPrice" numeric NOT NULL,
    "IsRecommanded" smallint NOT NULL,
    "VoteScore" int,
    "ImageURL" text,
    "Remarks" text
);

CREATE TABLE "Order" (
    "OrderID" serial PRIMARY KEY,
    "UserID" int NOT NULL REFERENCES "User",
    "Status" int NOT NULL,
    "OrderDate" timestamp NOT NULL,
    "ProcessDate" timestamp
);

CREATE TABLE "Item" (
    "ItemID" serial PRIMARY KEY,
    "ItemInfoID" int NOT NULL REFERENCES "ItemInfo",
    "UserID" int NOT NULL REFERENCES "User",
    "OrderID" int REFERENCES "Order",
    "Status" int NOT NULL,
    "Price" numeric NOT NULL,
    "CostPrice" numeric NOT NULL,
    "IsSecond" smallint NOT NULL,
    "Remarks" text,
    "AddTime" timestamp NOT NULL,
    "ProcessDate" timestamp
);

CREATE TABLE "Booking" (
    "ID" serial PRIMARY KEY,
    "UserID" int NOT NULL REFERENCES "User",
    "Status" int NOT NULL,
    "Addtime" timestamp NOT NULL,
    "CheckedTime" timestamp,
    "Remarks" text
);

CREATE TABLE "Booking_ItemInfo" (
    "ID" serial PRIMARY KEY,
    "BookingID" int NOT NULL REFERENCES "Booking",
    "ItemInfoID" int NOT NULL REFERENCES "ItemInfo",
    "Quantity" int NOT NULL
);

CREATE TABLE "SysInfo" (
    "ID" serial PRIMARY KEY,
    "SiteName" text,
    "SiteDescription" text,
    "DefaultFirstPriceRate" numeric NOT NULL,
    "DefaultSecondPriceRate" numeric NOT NULL,
    "DefaultPaidBackPriceRate" numeric NOT NULL,
    "AnonymousUserID" int NOT NULL
);
