// The reward a rewarded video grants once it has been watched.
public enum GTARewardType {
	fullhealthresume,
	videoRewardCoins,
	x2coins
}
