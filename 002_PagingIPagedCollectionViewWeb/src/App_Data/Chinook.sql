-- The Chinook invoices that the domain service pages: made-up data, in T-SQL that SQL Server runs too.
CREATE TABLE [dbo].[Invoice] (
    [InvoiceId] INT NOT NULL PRIMARY KEY,
    [CustomerId] INT NOT NULL,
    [InvoiceDate] DATETIME NOT NULL,
    [BillingAddress] NVARCHAR(70) NULL,
    [BillingCity] NVARCHAR(40) NULL,
    [BillingState] NVARCHAR(40) NULL,
    [BillingCountry] NVARCHAR(40) NULL,
    [BillingPostalCode] NVARCHAR(10) NULL,
    [Total] DECIMAL(10,2) NOT NULL
);

INSERT INTO [dbo].[Invoice] ([InvoiceId], [CustomerId], [InvoiceDate], [BillingAddress], [BillingCity], [BillingState], [BillingCountry], [BillingPostalCode], [Total]) VALUES
(1, 2, '2009-01-01T00:00:00', '12 Mill Lane', 'Leeds', NULL, 'United Kingdom', 'LS1 4AB', 1.98),
(2, 4, '2009-01-02T00:00:00', '7 Harbour Road', 'Bergen', NULL, 'Norway', '5003', 3.96),
(3, 8, '2009-01-03T00:00:00', '45 Rue Verte', 'Lyon', NULL, 'France', '69002', 5.94),
(4, 14, '2009-01-06T00:00:00', '300 Maple Avenue', 'Edmonton', 'AB', 'Canada', 'T6G 2R3', 8.91),
(5, 23, '2009-01-11T00:00:00', '88 Elm Street', 'Boston', 'MA', 'USA', '02110', 13.86),
(6, 37, '2009-01-19T00:00:00', '5 Lindenweg', 'Bremen', NULL, 'Germany', '28195', 0.99),
(7, 38, '2009-02-01T00:00:00', '19 Schillerplatz', 'Mainz', NULL, 'Germany', '55116', 1.98),
(8, 40, '2009-02-01T00:00:00', '3 Rue du Lac', 'Annecy', NULL, 'France', '74000', 1.98),
(9, 42, '2009-02-02T00:00:00', '61 Avenue Foch', 'Nancy', NULL, 'France', '54000', 3.96),
(10, 46, '2009-02-03T00:00:00', '14 Quay Street', 'Galway', NULL, 'Ireland', NULL, 5.94),
(11, 52, '2009-02-06T00:00:00', '22 Church Road', 'York', NULL, 'United Kingdom', 'YO1 7HH', 8.91),
(12, 2, '2009-02-11T00:00:00', '12 Mill Lane', 'Leeds', NULL, 'United Kingdom', 'LS1 4AB', 13.86),
(13, 16, '2009-02-19T00:00:00', '901 Pine Drive', 'Portland', 'OR', 'USA', '97205', 0.99),
(14, 17, '2009-03-04T00:00:00', '410 Cedar Way', 'Tacoma', 'WA', 'USA', '98402', 1.98),
(15, 19, '2009-03-04T00:00:00', '76 Birch Court', 'Fresno', 'CA', 'USA', '93721', 1.98),
(16, 21, '2009-03-05T00:00:00', '8 Oak Hill', 'Raleigh', 'NC', 'USA', '27601', 3.96),
(17, 25, '2009-03-06T00:00:00', '230 Lake Shore', 'Madison', 'WI', 'USA', '53703', 5.94),
(18, 31, '2009-03-09T00:00:00', '17 Bay Street', 'Halifax', 'NS', 'Canada', 'B3J 1P3', 8.91),
(19, 40, '2009-03-14T00:00:00', '3 Rue du Lac', 'Annecy', NULL, 'France', '74000', 13.86),
(20, 54, '2009-03-22T00:00:00', '9 Castle Wynd', 'Perth', NULL, 'United Kingdom', 'PH1 5AA', 0.99),
(21, 55, '2009-04-04T00:00:00', '150 Ocean Parade', 'Perth', 'WA', 'Australia', '6000', 1.98),
(22, 57, '2009-04-04T00:00:00', 'Calle Sol 44', 'Valparaiso', NULL, 'Chile', NULL, 1.98),
(23, 59, '2009-04-05T00:00:00', '2 Lotus Road', 'Pune', NULL, 'India', '411001', 3.96),
(24, 4, '2009-04-06T00:00:00', '7 Harbour Road', 'Bergen', NULL, 'Norway', '5003', 5.94),
(25, 10, '2009-04-09T00:00:00', 'Rua Azul 120', 'Recife', 'PE', 'Brazil', '50030', 8.91);
