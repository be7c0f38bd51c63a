using System;

[Serializable]
public class LevelIntroduction
{
    public string Title1;
    public string Title2;
    public string Text;
}
