/*
 * Two components pick a string in Start by GameStat.Lang and pass it to UMMessageLine when another
 * script calls their show method. Comment sends it to the message line. MessBox opens a plain box,
 * or an option box that can also queue a level load. Before Start runs, or with a language other
 * than 0 or 1, the string stays empty.
 */
using System;
using UnityEngine;


#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 618

[Serializable]
public class Comment : MonoBehaviour
{
        public string CommentLang0 = String.Empty;
        public string CommentLang1 = String.Empty;
		private string MString = String.Empty;
		
        public virtual void Start()
        {
		if (GameStat.Lang == 0)
		{
			MString = this.CommentLang0;
		}
		
		if (GameStat.Lang == 1)
		{
			MString = this.CommentLang1;
		}
        }
        
        
        public virtual void ShowComment()
        {
		UMMessageLine.ShowMsg(MString);
        }
	
	public virtual void Main()
	{
	}
}

[Serializable]
public class MessBox : MonoBehaviour
{
        public string CommentLang0 = String.Empty;
        public string CommentLang1 = String.Empty;
		public bool TwoOptions;
		public string LevelToLoad = String.Empty;
		private string MString = String.Empty;
		
        public virtual void Start()
        {
		if (GameStat.Lang == 0)
		{
			MString = CommentLang0;
		}
		
		if (GameStat.Lang == 1)
		{
			MString = CommentLang1;
		}
        }
        
        
        public virtual void ShowMessBox()
        {
		// TwoOptions is a bool, so exactly one of these two branches runs.
		if (TwoOptions != true)
		{
			UMMessageLine.ShowMsgBox(MString);
		}
		
		if (TwoOptions == true)
		{
			UMMessageLine.ShowOptBox(MString);
			
			// Only a named level primes the load.
			if (LevelToLoad != null && LevelToLoad != String.Empty)
			{
				// The load is queued only after the option box opens, and only when TwoOptions is
				// set; otherwise the existing LevelLoad state is left as it was.
				UMMessageLine.LevelLoad = true;
				UMMessageLine.LevelLoadName = LevelToLoad;
			}
		}
        }
	
	public virtual void Main()
	{
	}
}
