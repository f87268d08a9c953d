CREATE TABLE MuProduct (p_ID INTEGER PRIMARY KEY, p_Name TEXT);
CREATE TABLE MuClass (cl_ID INTEGER PRIMARY KEY, cl_Name TEXT, cl_Num INTEGER, cl_PClass INTEGER, cl_GuiGe TEXT, cl_Paiban INTEGER, cl_Class TEXT);
CREATE TABLE MuTemp (Mu_ID INTEGER PRIMARY KEY, Mu_PClass INTEGER, Mu_Guige TEXT);
CREATE TABLE MuPage (U_PageID INTEGER PRIMARY KEY, U_Tid INTEGER, U_Class INTEGER, U_Pagenum INTEGER, U_PageUrl TEXT, U_Xml TEXT);

INSERT INTO MuProduct VALUES (1, '儿童像册'), (2, '婚纱像册');
INSERT INTO MuClass VALUES (1, '简约风格', 1, 2, '580|400', 1, '');
INSERT INTO MuTemp VALUES (1, 2, '580|400');
INSERT INTO MuPage (U_PageID, U_Tid, U_Class, U_Pagenum, U_PageUrl) VALUES
 (1, 1, 1, 1, 'UploadFiles/Flex/blank.png|UploadFiles/Flex/blank.png'),
 (2, 1, 1, 2, 'UploadFiles/Flex/blank.png|UploadFiles/Flex/blank.png'),
 (3, 1, 1, 3, 'UploadFiles/Flex/blank.png|UploadFiles/Flex/blank.png');
