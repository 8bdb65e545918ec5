namespace Fox {
	// Screen grid set-up: readies the camera extents the game lays itself out on.
	public static class foxgrid {
		public static void getready() {
			fox.cekscreenextents();
		}
	}
}
