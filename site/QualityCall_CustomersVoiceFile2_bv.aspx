<%@ Page Language="C#" Inherits="QualityCall_CustomersVoiceFile2_bv" %>
