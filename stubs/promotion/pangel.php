{"enable":1,"adstype":99,"picture":"promo.png","url":"http://127.0.0.1/promotion.html"}
