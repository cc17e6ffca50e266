namespace ChartboostSDK
{
//进度等级类型枚举
public enum CBLevelType
{
    /// <summary>
    /// The highest level reached in a progression.
    /// </summary>
    /// <remarks>
    /// In a standard game progression (e.g. 1, 2, 3, 4, 5) broadcasting a
    /// level achieved when playing level 3 would have no effect as the
    /// player has previously reached level 5. If the player was playing
    /// catch up and re-playing level 3 (for example) it would still have no
    /// effect as level 5 is still the highest level reached.
    /// <para />
    /// Notes: This level type is not suitable for any games with back follow
    /// or branching progressions
    /// </remarks>
    HIGHEST_LEVEL_REACHED = 1,//已达到的最高级别进度

    /// <summary>
    /// The current area in which the player is playing.
    /// </summary>
    /// <remarks>
    /// Ideally this level type would be used for branching progressions
    /// such as in tree structures or when using a hub based navigation.
    /// <para />
    /// Due to its maintenance of linear progression like Highest level
    /// reached it is also suitable for sequential games, but not
    /// recommended.
    /// </remarks>
    CURRENT_AREA = 2,//玩家所处于的当前区域

    /// <summary>
    /// The level of the players character (leveling up).
    /// </summary>
    /// <remarks>
    /// This level type is suitable for games which use a character levelling
    /// paradigm where the players level can rise and fall, effectively to
    /// infinity, but doesn't regard areas (like current area does)
    /// </remarks>
    CHARACTER_LEVEL = 3,//玩家角色进度（提升进度）

    /// <summary>
    /// Sequential progress but not one of the level types above.
    /// </summary>
    /// <remarks>
    /// Suitable for any progression-based game which does not fit any of the
    /// other level types. How the progression is tracked on the server is
    /// up to the developer.
    /// </remarks>
    OTHER_SEQUENTIAL = 4,//（其他，连续）连续进度（进度的继续）

    /// <summary>
    /// None sequential progress.
    /// </summary>
    /// <remarks>
    /// Suitable for any kind of progression which is not sequential
    /// (back-forward type games, like Zelda). How the progression is
    /// tracked on the server is up to the developer.
    /// </remarks>
    OTHER_NONSEQUENTIAL = 5,//（其他，非连续）非连续变化（进度的回溯）
}
}
