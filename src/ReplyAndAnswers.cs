/*
 * Feeds one conversation reply to ConversationController. Every frame that the shared state equals
 * StartThisReply, it writes the portrait, the text in the current language, two numbered answer
 * labels and the states those answers lead to.
 */
using UnityEngine;

public class ReplyAndAnswers : MonoBehaviour {
 public int StartThisReply = 0;
 public Texture2D[] Portrait = new Texture2D[2];
 public string ReplyTextLang0 = string.Empty;
 public string ReplyTextLang1 = string.Empty;
 public string[] ButtonName_1 = new string[2];
 public static int Character = 0;
 public int ReplyIfPressed_1;
 public string[] ButtonName_2 = new string[2];
 public int ReplyIfPressed_2;
 public bool NoPause = false;
 public int UseAutoOptions = 0;


void Update () {
  if (StartThisReply == ConversationController.ConversationState) {
    // Character is static, so one value picks the portrait index for every reply.
    ConversationController.Portrait = Portrait[Character];
    // Only languages 0 and 1 set the text; any other value leaves the previous text in place.
    if (GameStat.Lang == 0) ConversationController.TextM = ReplyTextLang0;
    if (GameStat.Lang == 1) ConversationController.TextM = ReplyTextLang1;
    ConversationController.UseAutoOptions = UseAutoOptions;


    ConversationController.ResB1 = ReplyIfPressed_1;
    // A label of "nan" gives a null button name; otherwise the number is prefixed, so "Yes"
    // becomes "1. Yes".
    if (ButtonName_1[GameStat.Lang] != "nan")
         ConversationController.Button1Name = "1. "+ButtonName_1[GameStat.Lang]; 
    else ConversationController.Button1Name = null;

    ConversationController.ResB2 = ReplyIfPressed_2;
    if (ButtonName_2[GameStat.Lang] != "nan")
          ConversationController.Button2Name = "2. "+ButtonName_2[GameStat.Lang]; 
    else ConversationController.Button2Name = null;

    if (NoPause == true) ConversationController.ActionConvState = StartThisReply;
  }
} 
}
