global using ImpBlankingTime = FentaTra.Fed.ImpBlankingTime;
