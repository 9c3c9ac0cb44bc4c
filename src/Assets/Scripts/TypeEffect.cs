public enum TypeEffect {
	NORMAL
}//end enum TypeEffect
