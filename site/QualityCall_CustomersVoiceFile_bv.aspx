<%@ Page Language="C#" Inherits="QualityCall_CustomersVoiceFile_bv" %>
