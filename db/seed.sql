-- The least BraviRa needs to run: the anonymous member that walk-in sellers are booked under, the
-- site settings that point at it, and the colleges and dormitories members choose from.
INSERT INTO "User" ("UserName", "AccountName", "StudentsNo", "RegisterDate") VALUES ('匿名用户', 'anonymous', '0', now());
INSERT INTO "SysInfo" ("SiteName", "SiteDescription", "DefaultFirstPriceRate", "DefaultSecondPriceRate", "DefaultPaidBackPriceRate", "AnonymousUserID")
    VALUES ('Ixletor', '校园二手商店', 0.8, 0.5, 0.4, 1);
INSERT INTO "College" ("CollegeName") VALUES ('文学院'), ('理学院'), ('工学院'), ('商学院');
INSERT INTO "Dormitory" ("DormName") VALUES ('一号楼'), ('二号楼'), ('三号楼');
