CREATE TABLE Colors (ColorName varchar, ColorCode varchar, ColorType varchar, ColorCat varchar, r varchar, g varchar, b varchar);
CREATE TABLE ColorsCategories (CatID integer, CatName varchar, CatType varchar, CatOrder integer);
CREATE TABLE ColorType (TypeID integer, TypeName varchar);
CREATE TABLE StoreLocator (StoreName varchar, Phone varchar, Latitude varchar, Longitude varchar, country varchar, StoreAddress varchar);
CREATE TABLE Pdfs (nameEn varchar, nameAR varchar, img varchar, link varchar, interior varchar);
