/// <summary>
/// Where a pipe or vine leads: above ground, under ground or into the castle.
/// </summary>
public enum PipeType {
	Up,
	Down,
	Castle
}

/// <summary>
/// The music a level starts with.
/// </summary>
public enum MusicType {
	Up,
	Down,
	Castle
}

/// <summary>
/// A life mushroom gives a life; a poison one makes the player big.
/// </summary>
public enum I_TypeMushroom {
	Life,
	Poison
}

/// <summary>
/// A block that the player's head hits from below.
/// </summary>
public interface IBaseItem {
	void Action();
}

public interface IBaseEnemy {
	void Move();
	void Death();
	void Death1();
	void Death2();
}
