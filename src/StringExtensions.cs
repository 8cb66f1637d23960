/*
 * String helpers for fitting text into fixed widths. ShortenTo cuts an over-long string and adds
 * an ellipsis. FitIn wraps text into lines of at most fitLength characters.
 */
using UnityEngine;

public static class StringExtensions
{
	public static string ShortenTo(this string stringToShorten, int shortenedLength)
	{
		// Example: "abcdefgh" with length 6 keeps 3 characters and returns "abc...". A length
		// below 3 makes Substring throw.
		if((shortenedLength) >= stringToShorten.Length) 
		{
			return stringToShorten;        
		}
		else
		{      
			return stringToShorten.Substring(0, shortenedLength - 3) + "...";   
		}	
	}
	
	public static string FitIn(this string stringToFit, int fitLength, bool checkForNewlines = false)
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder(stringToFit);
		
		int lastNewLine = 0;
		int length = sb.Length;
		
		// The loop guard ensures index lastNewLine + fitLength is inside the builder.
		while ((length - lastNewLine) > fitLength)
		{
			bool foundNewLine = false;
			int foundNewLineAt = 0;
			
			if(checkForNewlines)
			{
				// Scanning from the right accepts the rightmost existing newline in the window
				// (lastNewLine, lastNewLine + fitLength], which then starts the next line.
				for(int i = (fitLength + lastNewLine); i > lastNewLine && !foundNewLine; --i)
				{
					if(sb[i] == '\n')
					{
						foundNewLine = true;
						foundNewLineAt = i;
					}
				}
			}
			
			for(int i = (fitLength + lastNewLine); i > lastNewLine && !foundNewLine; --i)
			{
				// Example: "hello world" with fitLength 5 finds the space at index 5 and gives
				// "hello\nworld". The next line starts at 6, leaving 5 characters, so the loop
				// ends.
				if(sb[i] == ' ')
				{
					foundNewLine = true;
					sb[i] = '\n';
					foundNewLineAt = i;
				}
			}
			
			if(foundNewLine)
			{
				lastNewLine = foundNewLineAt + 1;
			}
			else 
			{
				// With no break point, the word is hyphenated. Example: "abcdefgh" with fitLength
				// 4 becomes "abc-\ndefgh", and the next line starts at 5.
				sb.Insert(lastNewLine + fitLength - 1, "-\n");
				lastNewLine += fitLength + 1;
				length = sb.Length;
			}
		}
		return sb.ToString();
	}
}
