/*
 * Builds board-server packets for the guild log, notices, the evaluation board, likes and post
 * removal, attaches success, failure and exception handlers, and sends them through WebApi. Each
 * handler is a lambda that captures its request, so it reads the parsed fields from the same
 * packet after WebComponent has deserialized it. Successful replies update the chat UI, the main
 * UI or fcBoardManager. Failures go to the inherited ErrorCode or a message box, and exceptions go
 * to ExceptionMessage. The board methods take paging and own-post state from fcBoardManager.
 */
using UnityEngine;
using System;

using Facebook.MiniJSON;

/// <summary>
/// 서버로부터의 응답을 처리한다.
/// </summary>
public class WebHandler_Board : WebHandler
{
    public WebHandler_Board()
    {
        // Each construction overwrites the static WebApiValrelioBoard.BaseUrlAddress with the
        // player's board address as it is at that moment.
        WebApiValrelioBoard.BaseUrlAddress = fcSingleton<fcPlayerInfo>.Instance.p_board_base_address;
    }

    public void GetGuildLog(Int64 guildNo, bool not_all_send = false)
    {
        // not_all_send is passed unchanged to every AddChat call below.
        BoardGetGuildLogs req = new BoardGetGuildLogs(guildNo, 50);

        req.Responded += (success) =>
        {
            // 응답을 성공적으로 받은경우
            if (success)
            {
                // The guild chat is cleared only on success, so a failed request leaves the
                // earlier lines in place.
                if (fcSingleton<fcUIManager>.Instance.p_chat != null)
                {
                    //메시지 리스트를 초기화 한다.
                    fcSingleton<fcUIManager>.Instance.p_chat.Clear_Chat(fcE_CHAT_TYPE.Guild);
                }

                string cast_msg = string.Empty;

                // Log lines are added in the order the reply lists them.
                foreach (BoardGetGuildLogs.GuildLog info in req.GuildLogs)
                {
                    fcE_COMMUNITY_CAST_TYPE cast_type = (fcE_COMMUNITY_CAST_TYPE)info.LogType;

                    // These fourteen cast types are skipped and produce no chat line.
                    if (cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_SYMBOL ||
                        cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_MEMBER_NAME ||
                        cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_MEMBER_LEADER_SEX ||
                        cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_MEMBER_LEVEL ||
                        cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_MEMBER_LEADER ||
                        cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_NAME ||
                        cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_NATION_CODE ||
                        cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_REQUEST_TO_JOIN_GUILD ||
                        cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_GUILD_LEVEL ||
                        cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_GUILD_SKILL_LEVEL ||
                        cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_GUILD_POINT ||
                        cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_GUILD_MEMBER_POINT ||
                        cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_GUILD_WAR_LOSE_COUNT ||
                        cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_SET_GUILD_GUILD_WAR_WIN_COUNT)
                    {
                        continue;
                    }

                    // A chat entry shows the player name, the guild-chat emoticon and the message,
                    // and passes PlayerName as the sender.
                    if (cast_type == fcE_COMMUNITY_CAST_TYPE.CAST_CHAT)
                    {
                        if (fcSingleton<fcUIManager>.Instance.p_chat != null)
                        {
                            fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Guild_Log,
                                (info.PlayerName + fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Chat_Guild)) + info.Message,
                                fcE_CHAT_SUB_TYPE.GuildMessage, info.PlayerName, 0, not_all_send);
                        }
                    }
                    else
                    {
                        // SetText, Replace and p_temp_text are static members of fcGameText.
                        // SetText loads the template, the Replace calls fill it in, and
                        // p_temp_text is read right after, so no other SetText may run between
                        // these steps. The key uses the enum name, e.g. a cast type named CAST_X
                        // gives GT_Guild_System_Message_CAST_X.
                        fcGameText.SetText("GT_Guild_System_Message_" + cast_type);
                        fcGameText.Replace("{Staff}", info.Message);
                        // Value is converted to int and then to fcE_GUILD_MEMBER_GRADE, and that
                        // name selects the GT_Guild_ grade text; {Staff} takes Message and {Value}
                        // takes PlayerName, as written.
                        fcGameText.Replace("{Grade}", fcSingleton<fcGameText>.Instance.GetText("GT_Guild_" + (fcE_GUILD_MEMBER_GRADE)(int)info.Value, true));
                        fcGameText.Replace("{Value}", info.PlayerName);

                        // cast_msg is rebuilt for each entry as the notify emoticon followed by
                        // the filled text; system lines are added with an empty sender name.
                        cast_msg = fcSingleton<fcUIManager>.Instance.GetEmoticon(fcE_EMOTICON_TYPE.Notify);
                        cast_msg += fcGameText.p_temp_text;

                        // System lines are added with the same chat null check as the chat branch
                        // above.
                        if (fcSingleton<fcUIManager>.Instance.p_chat != null)
                        {
                            fcSingleton<fcUIManager>.Instance.p_chat.AddChat(fcE_CHAT_TYPE.Guild_Log, cast_msg,
                                fcE_CHAT_SUB_TYPE.GuildMessage, string.Empty, 0, not_all_send);
                        }
                    }
                }
            }
            else
            {
                // 응답에 실패한경우
                fcSingleton<fcUIManager>.Instance.p_message_box.ShowMessageFromGameText("GT_Failed_GuileLog", fcE_MESSAGE_BOX_TYPE.OK);
            }
        };

        req.ExceptionOccurred += (msg) =>
        {
            ExceptionMessage("BoardGetGuildLogs", msg);
        };

        // Passing true shows the loading indicator while the log loads.
        fcSingleton<WebApi>.Instance.Request(req, true);
    }

    public void GetNewNoticeNumber(int world_no, int language_no)
    {
        NewNoticeNumber req = new NewNoticeNumber(world_no, language_no);

        req.Responded += (success) =>
        {
            if (success)
            {
                if (fcSingleton<fcUIManager>.Instance.p_main_ui != null)
                {
                    // The number is stored only when the main UI exists, otherwise the reply is
                    // dropped; CheckNewNotice runs after it is stored.
                    fcSingleton<fcUIManager>.Instance.p_main_ui.p_new_notice_number = req.new_notice_no;
                    fcSingleton<fcUIManager>.Instance.p_main_ui.CheckNewNotice();
                }
            }
            else
            {
                ErrorCode("GetNewNoticeNumber", req);
            }
        };

        req.ExceptionOccurred += (msg) =>
        {
            ExceptionMessage("GetNewNoticeNumber", msg);
        };

        // No loading indicator is shown for this request.
        fcSingleton<WebApi>.Instance.Request(req, false);
    }

    public void GetTopNotice(int world_no, int language_no)
    {
        TopNotice req = new TopNotice(world_no, language_no);

        req.Responded += (success) =>
        {
            if (success)
            {
                // Hands the parsed NoticeMessages to the chat panel's SetNotices.
                fcSingleton<fcUIManager>.Instance.p_chat.SetNotices( req.NoticeMessages );
            }
            else
            {
                ErrorCode("GetTopNotice", req);
            }
        };

        req.ExceptionOccurred += (msg) =>
        {
            ExceptionMessage("GetTopNotice", msg);
        };

        fcSingleton<WebApi>.Instance.Request(req, false);
    }

    // Best posts need this many likes; a page holds BOARD_PAGE_COUNT posts.
    const int BOARD_BEST_MIN_LIKE = 1;
    const int BOARD_BEST_COUNT = 3;
    /// <summary>
    /// Used both as the page size in each request and as the count given to SetBoardList, so the
    /// two match.
    /// </summary>
    const int BOARD_PAGE_COUNT = 20;

    /// <summary>
    /// Loads the own post, the best posts and the first page, then rebuilds the skill board.
    /// </summary>
    public void GetFirstBoardList(fcE_EVALUATION_BOARD_TYPE type, int key, fcE_EVALUATION_BOARD_SORT_TYPE sort)
    {
        // Enum values are sent as short, the player number as long and the language as the name of
        // LANGUAGE_TYPE.
        BoardGetEvaluationsAsTop req = new BoardGetEvaluationsAsTop((short)type, key,
            (long)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no, fcGameServiceType.LANGUAGE_TYPE.ToString(),
            BOARD_BEST_MIN_LIKE, BOARD_BEST_COUNT, (short)sort, BOARD_PAGE_COUNT);

        req.Responded += (success) =>
        {
            if (success)
            {
                // The own post, the best posts and the list are all replaced from this one reply;
                // after that the skill board, if present, resets its items.
                fcSingleton<fcBoardManager>.Instance.p_my_board = req.MyEvaluation;
                fcSingleton<fcBoardManager>.Instance.p_best_board = req.BestEvaluations;
                fcSingleton<fcBoardManager>.Instance.SetBoardList(req.Evaluations, BOARD_PAGE_COUNT);

                if (fcSingleton<fcBoardManager>.Instance.p_skill_board != null)
                    fcSingleton<fcBoardManager>.Instance.p_skill_board.ResetItems();
            }
            else
            {
                ErrorCode("BoardGetEvaluationsAsTop", req);
            }
        };

        req.ExceptionOccurred += (msg) =>
        {
            ExceptionMessage("BoardGetEvaluationsAsTop", msg);
        };

        fcSingleton<WebApi>.Instance.Request(req, true);
    }

    /// <summary>
    /// Loads the page after the last post shown and appends it to the skill board.
    /// </summary>
    public void GetMoreBoardList(fcE_EVALUATION_BOARD_TYPE type, int key, fcE_EVALUATION_BOARD_SORT_TYPE sort)
    {
        // fcBoardManager's p_last_article_no is sent as the position to continue from, with the
        // same sort and page size as the first page.
        BoardGetEvaluations req = new BoardGetEvaluations((short)type, key,
            (long)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no, fcGameServiceType.LANGUAGE_TYPE.ToString(),
            (short)sort, fcSingleton<fcBoardManager>.Instance.p_last_article_no, BOARD_PAGE_COUNT);

        req.Responded += (success) =>
        {
            if (success)
            {
                // SetBoardList gets the same page count, and then MoreItemsAck is called on the
                // skill board, if present.
                fcSingleton<fcBoardManager>.Instance.SetBoardList(req.Evaluations, BOARD_PAGE_COUNT);

                if (fcSingleton<fcBoardManager>.Instance.p_skill_board != null)
                    fcSingleton<fcBoardManager>.Instance.p_skill_board.MoreItemsAck();
            }
            else
            {
                ErrorCode("BoardGetEvaluations", req);
            }
        };

        req.ExceptionOccurred += (msg) =>
        {
            ExceptionMessage("BoardGetEvaluations", msg);
        };

        fcSingleton<WebApi>.Instance.Request(req, true);
    }

    public void BoardLike(long article_no)
    {
        // A like carries the player's auth credentials and player number.
        BoardLikeEvaluation req = new BoardLikeEvaluation(fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials, article_no,
            (long)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no);

        req.Responded += (success) =>
        {
            if (success)
            {
                // The shown count comes from the ArticleNo and LikeCount in the reply, not from a
                // local increment.
                if (fcSingleton<fcBoardManager>.Instance.p_skill_board != null)
                    fcSingleton<fcBoardManager>.Instance.p_skill_board.UpdateRecommandCount(req.ArticleNo, req.LikeCount);
            }
            else
            {
                ErrorCode("BoardLikeEvaluation", req);
            }
        };

        req.ExceptionOccurred += (msg) =>
        {
            ExceptionMessage("BoardLikeEvaluation", msg);
        };

        fcSingleton<WebApi>.Instance.Request(req, true);
    }

    /// <summary>
    /// Deletes the player's own post (p_my_board); nothing happens when there is none.
    /// </summary>
    public void RemoveMyPost()
    {
        if (fcSingleton<fcBoardManager>.Instance.p_my_board == null)
            return;

        // The article number comes from p_my_board, which the check above ensures is set when the
        // request is built.
        BoardRemoveEvaluation req = new BoardRemoveEvaluation(fcSingleton<fcPlayerInfo>.Instance.p_auth_credentials,
            fcSingleton<fcBoardManager>.Instance.p_my_board.ArticleNo, (long)fcSingleton<fcPlayerInfo>.Instance.p_base_info.m_player_no);

        req.Responded += (success) =>
        {
            if (success)
            {
                // UpdateMyPost(false) runs while p_my_board still holds the removed post, and
                // p_my_board is cleared only afterwards, so a later call returns early.
                fcSingleton<fcBoardManager>.Instance.UpdateMyPost(false);
                fcSingleton<fcBoardManager>.Instance.p_my_board = null;
            }
            else
            {
                ErrorCode("BoardRemoveEvaluation", req);
            }
        };

        req.ExceptionOccurred += (msg) =>
        {
            ExceptionMessage("BoardRemoveEvaluation", msg);
        };

        fcSingleton<WebApi>.Instance.Request(req, true);
    }
}
