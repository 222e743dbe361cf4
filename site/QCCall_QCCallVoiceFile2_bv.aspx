<%@ Page Language="C#" Inherits="QCCall_QCCallVoiceFile2_bv" %>
