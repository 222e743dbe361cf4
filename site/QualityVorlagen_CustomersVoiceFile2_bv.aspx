<%@ Page Language="C#" Inherits="QualityVorlagen_CustomersVoiceFile2_bv" %>
