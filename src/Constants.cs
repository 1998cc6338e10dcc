/// <summary>
/// Grid cells of the four obstacles and the indices of the four pooled diamonds.
/// </summary>
public class Constants {
	public class Obstacles {
		public const int two = 2;
		public const int five = 5;
		public const int twentyOne = 21;
		public const int twentyEight = 28;
	}

	public class DiamondsIndex {
		public const int one = 1;
		public const int two = 2;
		public const int three = 3;
		public const int four = 4;
	}
}
