/*
 * Connects the office system to the messaging wrapper. Each method reads the corp id, secret and,
 * for messages, the agent id from ConfigHelper, gets a token from QywxHelper, fills a request
 * model and turns errcode 0 into true. SendMsg sends a text card to one or two recipients.
 * CreateLawyerMember and UpdateLawyerMember copy a lawyer's id, name and mobile into department 1.
 * SendNewCaseRemind messages every lawyer selected by a fixed filter. HTTP and parse exceptions
 * from QywxHelper are not caught here, so they reach the caller.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LawOA.Core
{
    public class WxMsgHelper
    {
        /// <summary>
        /// Returns false without any network call when the corp id, secret or agent id is empty, or
        /// both touser and touser2 are; with touser empty the card goes to touser2 alone. Pass a token from GetToken() to reuse it across many sends; otherwise each call
        /// fetches a new one.
        /// </summary>
        public static bool SendMsg(string touser, string title, string description, string url = "",string touser2="", WxAccessTokenResult token = null)
        {
            ConfigModel cm = ConfigHelper.Instance();
            // The check compares against the empty string only.
            if (cm.QywxCorpId == "" || cm.QywxCorpSecret == "" || cm.QywxAgentid == "" || (touser == "" && touser2 == ""))
            {
                return false;
            }
            if (touser == "")
            {
                touser = touser2;
                touser2 = "";
            }
            
            // A supplied token is used as given; its age and errcode are not checked beyond the
            // test below.
            WxAccessTokenResult wxtoken = token == null ? QywxHelper.GetToken(cm.QywxCorpId, cm.QywxCorpSecret) : token;
            // A token reply with a nonzero errcode returns false without sending.
            if (wxtoken.errcode == 0)
            {
                QywxTextCardMsgModel model = new QywxTextCardMsgModel();
                model.touser = touser;
                model.agentid = cm.QywxAgentid;
                model.textcard = new TextCardContentModel();
                model.textcard.title = title;
                model.textcard.description = description;
                model.textcard.btntxt = "";
                // Without a url, the card keeps the single-space url default from
                // TextCardContentModel.
                if (url != "") {
                    model.textcard.url = url;
                } else {
                    model.textcard.btntxt = "";
                }

                QywxMsgResult result = QywxHelper.SendTextCardMsg(wxtoken.access_token,model,10000);
                // The same model is resent with only touser changed, and result is replaced, so
                // the return value reports the second send.
                if (touser2 != "") {
                    model.touser = touser2;
                    result = QywxHelper.SendTextCardMsg(wxtoken.access_token, model, 10000);
                }

                if (result.errcode == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        public static bool CreateLawyerMember(LawyerModel lawyer)
        {
            ConfigModel cm = ConfigHelper.Instance();
            // Member calls need no agent id, so only the corp id and secret are checked.
            if (cm.QywxCorpId == "" || cm.QywxCorpSecret == "")
            {
                return false;
            }
            else {
                WxAccessTokenResult wxtoken = QywxHelper.GetToken(cm.QywxCorpId, cm.QywxCorpSecret);
                if (wxtoken.errcode == 0)
                {
                    QywxMemberModel model = new QywxMemberModel();
                    model.userid = lawyer.qywxid;
                    model.name = lawyer.username;
                    model.mobile = lawyer.mobile;
                    // New members always go into department 1.
                    model.department = new Int64[] { 1};
                    WorkJsonResult createResult = QywxHelper.CreateMember(wxtoken.access_token, model, 10000);
                    if (createResult.errcode == 0)
                    {
                        return true;
                    }
                    else {
                        return false;
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Like CreateLawyerMember, the member is identified by the lawyer's qywxid and kept in
        /// department 1. Failure cases match CreateLawyerMember.
        /// </summary>
        public static bool UpdateLawyerMember(LawyerModel lawyer)
        {
            ConfigModel cm = ConfigHelper.Instance();
            if (cm.QywxCorpId == "" || cm.QywxCorpSecret == "")
            {
                return false;
            }
            else
            {
                WxAccessTokenResult wxtoken = QywxHelper.GetToken(cm.QywxCorpId, cm.QywxCorpSecret);
                if (wxtoken.errcode == 0)
                {
                    QywxMemberModel model = new QywxMemberModel();
                    model.userid = lawyer.qywxid;
                    model.name = lawyer.username;
                    model.mobile = lawyer.mobile;
                    // leavepost true sends enable 0, which disables the member; otherwise it is
                    // re-enabled with 1.
                    model.enable = lawyer.leavepost == true ? 0:1;
                    model.department = new Int64[] { 1 };
                    WorkJsonResult updateResult = QywxHelper.UpdateMember(wxtoken.access_token, model, 10000);
                    if (updateResult.errcode == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                
            }
            return false;
        }

        //发送新增案件审批提醒
        public static void SendNewCaseRemind(LawCaseModel info)
        {
            ConfigModel cm = ConfigHelper.Instance();

            CaseCatFactory ccfactory = new CaseCatFactory();
            CaseCatModel model = ccfactory.GetById(info.catid);
            string catname = model != null ? model.catname : "其他案件";
            LawyerFactory lfactory = new LawyerFactory();
            // Selects lawyers with leavepost 0 and userlevel 10; each one gets the same text.
            List<LawyerModel> lawyers = lfactory.GetList("leavepost=0 and userlevel=10", "");
            foreach (LawyerModel l in lawyers)
            {
                string title = "案件审批提醒";
                // Placeholders in order: {0} is the creation date, {1} the serial number, {2} the
                // brief, {3} the client name and {4} the category name.
                string description = "<div class=\"gray\">{0}</div><div class=\"highlight\">你有一个新增案件待审批。详情：</div> 案件编号：{1}<br />事项：{2}<br />委托人：{3}<br />：案件类别：{4}<br />";
                description = string.Format(description, info.createtime.ToString("yyyy年MM月dd日"), info.serialnumber, info.brief, RemindDateBLL.GetClientName(info), catname);
                // No token is passed and the result is ignored, so for n lawyers there are n token
                // requests and failures are silent.
                SendMsg(l.qywxid,title ,description,"");
            }

        }

        /// <summary>
        /// Returns null when the corp id or secret is empty; otherwise it returns the service
        /// reply, which may hold a nonzero errcode, and it can be passed to SendMsg to reuse one
        /// token across many sends.
        /// </summary>
        public static WxAccessTokenResult GetToken()
        {
            ConfigModel cm = ConfigHelper.Instance();
            if (cm.QywxCorpId == "" || cm.QywxCorpSecret == "")
            {
                return null;
            }
            else
            {
                return QywxHelper.GetToken(cm.QywxCorpId, cm.QywxCorpSecret);
            }
        }
    }

}
