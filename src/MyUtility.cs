/// <summary>
/// Replaces each ASCII digit 0 to 9 with its full-width form and leaves other characters, such as a
/// minus sign, unchanged, so 120 becomes １２０.
/// </summary>
class MyUtility{

	public static string ConvertHalfWordNumberToFullWordNumber(string str){
		str = str.Replace ("0", "０");
		str = str.Replace ("1", "１");
		str = str.Replace ("2", "２");
		str = str.Replace ("3", "３");
		str = str.Replace ("4", "４");
		str = str.Replace ("5", "５");
		str = str.Replace ("6", "６");
		str = str.Replace ("7", "７");
		str = str.Replace ("8", "８");
		str = str.Replace ("9", "９");
		return str;
	}


}
