<%@ Page Language="C#" Inherits="QCCall_QCCallVoiceFile_bv" %>
