<%@ Page Language="C#" Inherits="QualityVorlagen_CustomersVoiceFile_bv" %>
