<%@ Page Language="C#" Inherits="Customers_CustomersVoiceFile2_bv" %>
