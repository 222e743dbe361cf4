<%@ Page Language="C#" Inherits="Customers_CustomersVoiceFile_bv" %>
